/*
 * Each physics step eases the object toward a point 0.2 above the "prisoner"-tagged object. If
 * none is found it keeps the last point, and it destroys itself on arrival.
 */
using UnityEngine;

public class follow1 : MonoBehaviour {

	// Use this for initialization

	GameObject prisoner;
	Vector3 pos;
	void Start () {
	}

	// Update is called once per frame
	void FixedUpdate () {
		
		prisoner  = GameObject.FindGameObjectWithTag("prisoner");
		if (prisoner)
			pos= new Vector3(prisoner.transform.position.x, prisoner.transform.position.y+0.2f, prisoner.transform.position.z);
	
		transform.position = Vector3.Lerp(transform.position, pos, 30 * Time.deltaTime);
		if (transform.position == pos) {
			Destroy (this.gameObject);
		}
	}
}
