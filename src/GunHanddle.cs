using UnityEngine;

/// <summary>
/// On the player: keeps only the chosen gun active.
/// </summary>
public class GunHanddle : MonoBehaviour {
	public GameObject[] Guns;

	public void SwitchGun (int index) {
		for (int i = 0; i < Guns.Length; i++) {
			Guns [i].SetActive (i == index);
		}
	}
}
