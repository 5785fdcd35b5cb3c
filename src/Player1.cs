using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Player1 : MonoBehaviour {
	public int health;
	public int damage;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Each "bull" trigger is disabled and removes a fixed amount of health. Reaching zero only
	/// logs a message.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "bull")
		{
			col.gameObject.SetActive (false);
			if (health > 0) {
				health = health - damage;
			}
			if (health <= 0)
			{
				Debug.Log ("Dana");
			}
		}
	}
}
