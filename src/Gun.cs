using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A gun in the player's hands. Shoot fires one round of AmmoPack along the gun's forward while the
/// player can move; each bullet lives 2 seconds. ZoomToggle shows or hides CrosshairZoom.
/// </summary>
public class Gun : MonoBehaviour {
	public int AmmoPack;
	public Image CrosshairZoom;
	public GameObject bullet;
	public float speed = 30;
	bool zoomed;

	public void ZoomToggle () {
		zoomed = !zoomed;
		if (CrosshairZoom) {
			CrosshairZoom.gameObject.SetActive (zoomed);
		}
	}

	public void Shoot () {
		if (!GetComponentInParent<FPSInputControllerMobile> ().enabled || AmmoPack == 0) {
			return;
		}
		AmmoPack--;
		GameObject b = Instantiate (bullet, transform.position, transform.rotation);
		b.GetComponent<Rigidbody> ().velocity = transform.forward * speed;
		Destroy (b, 2);
		FindObjectOfType<GameManager> ().showBullets ();
	}
}
