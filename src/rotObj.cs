/*
 * Spins this object about the world up axis while the mouse drags it. Horizontal mouse movement
 * times rotspeed, converted to radians, sets each step's angle.
 */
using UnityEngine;

public class rotObj : MonoBehaviour
{
	public float rotspeed = 20f;
	Vector3 myLastKnownSpeed;
	bool flag;
	void OnMouseDrag()
	{
		float rotX = Input.GetAxis ("Mouse X") * rotspeed*Mathf.Deg2Rad;
		transform.RotateAround (Vector3.up, -rotX);
		myLastKnownSpeed = new Vector3 (Input.GetAxis ("Mouse Y") * rotspeed * Time.deltaTime, 0, -Input.GetAxis("Mouse X") * rotspeed * Time.deltaTime);
	}
	void OnMouseUp()
	{
		flag = true;

	}
	void OnMouseDown()
	{
		flag = false;
	}
	// Update is called once per frame
	void Update () {}
}
