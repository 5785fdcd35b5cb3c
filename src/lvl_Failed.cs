/*
 * Fails the level when a collider tagged "Enemy", "hit_arm" or "train" enters, unless
 * GameManager.lvlcomp_flag is already set. Any Animator on the intruder gets "idle" either way.
 */
using UnityEngine;
public class lvl_Failed : MonoBehaviour
{
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Enemy" || col.gameObject.tag == "hit_arm" || col.gameObject.tag=="train")
		{
			if (col.gameObject.GetComponent<Animator> ()) {
				col.gameObject.GetComponent<Animator>().SetTrigger("idle");
			}
			if (!GameManager.lvlcomp_flag) 
			{
				Debug.Log ("failed");
				GameManager.status_no = 1;
				GameManager.gameover_flag = true;
			}
		}
	}
}
