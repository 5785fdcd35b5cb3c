using UnityEngine;

/// <summary>
/// A projectile that flies to where the player stood when it spawned and then destroys itself.
/// </summary>
public class follow : MonoBehaviour {

	// Use this for initialization
	
	GameObject player;
	Vector3 pos;
	void Start () {
		player  = GameObject.FindGameObjectWithTag("Player");
		if (player) {
			// The target is fixed once here, so the shot does not track a player who moves
			// afterwards.
			pos= player.transform.position;

		}

	}

	// Update is called once per frame
	void Update () {
		if (player) {
			transform.LookAt (player.transform);
		}
		// Lerp covers 15 * deltaTime of the remaining gap each frame; at 60 fps that is 0.25, so
		// the gap shrinks by a quarter per frame.
		transform.position = Vector3.Lerp(transform.position, pos, 15 * Time.deltaTime);
		// Vector3 == compares approximately, so the object is destroyed once it is close enough,
		// not only on an exact hit.
		if (transform.position == pos) {
			Destroy (this.gameObject);
		}




	}
}
