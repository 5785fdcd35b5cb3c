using UnityEngine;
public class helicopter : MonoBehaviour
{
	// Use this for initialization
	private int  count=0;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Each trigger hit by a Bullet counts once. On exactly the fifth hit the game ends and time
	/// stops. Later hits do nothing more.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Bullet") {
			Debug.Log ("bullet");
			count++;
			if (count == 5) {
				GameManager.gameover_flag = true;
				GameManager.stoptime = true;
			}
		}
		
	}
}
