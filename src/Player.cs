/*
 * Takes damage from colliders tagged "hit" that enter this trigger, subtracting their parent's
 * Enemy_AI damage at most once per second, because wait_damage clears applydamage for one second.
 * Health at or below zero sets GameManager.status_no to 2 and raises gameover_flag, after which
 * further hits are ignored.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Player : MonoBehaviour {
	public float health;
	public float damage;
	public Image healthbar,damageimg;
	float maxhealth;
	bool applydamage = true;

	// Use this for initialization
	void Start () {
		// The inspector health becomes the maximum, so health 100 after a 25 hit gives a fill of
		// 0.75.
		maxhealth = health;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "hit" && applydamage == true && !GameManager.gameover_flag)
		{
			StartCoroutine (wait_damage ());
			if (health > 0) {
				health = health - col.gameObject.GetComponentInParent<Enemy_AI>().damage;
			}
			healthbar.fillAmount = health / maxhealth;

			if (health <= 0)
			{
				GameManager.status_no = 2;
				GameManager.gameover_flag = true;
			}
			Debug.Log ("Dana");
		}
	}
	IEnumerator wait_damage()
	{
		applydamage = false;
		// Only a roll of 1 out of 0, 1 and 2 shows damageimg, which is about one hit in three.
		int randVal = Random.Range (0,3);
		if (randVal == 1) {
			damageimg.gameObject.SetActive (true);
		}
		yield return new WaitForSeconds (1);
		damageimg.gameObject.SetActive (false);
		applydamage = true;
	}
}
