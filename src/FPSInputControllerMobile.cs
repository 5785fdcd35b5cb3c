using UnityEngine;

/// <summary>
/// Moves the player by the Horizontal and Vertical axes relative to where it faces, and turns it by
/// the Mouse X axis. GameManager switches it off while the game is stopped.
/// </summary>
public class FPSInputControllerMobile : MonoBehaviour {
	public float speed = 5;
	public float turnSpeed = 90;

	void Update () {
		Vector3 move = transform.rotation * new Vector3 (Input.GetAxis ("Horizontal"), 0, Input.GetAxis ("Vertical"));
		transform.position += move * speed * Time.deltaTime;
		transform.Rotate (0, Input.GetAxis ("Mouse X") * turnSpeed * Time.deltaTime, 0);
	}
}
