using UnityEngine;

/// <summary>
/// Shop data of one gun. The gun's name is its object's name. A gun whose "Gun" plus id key is 1 has
/// been bought and is not locked.
/// </summary>
public class Stats : MonoBehaviour {
	public int id;
	public int price;
	public bool locked;
	public float Speed, Acc, Handling;

	void Awake () {
		if (PlayerPrefs.GetInt ("Gun" + id) == 1) {
			locked = false;
		}
	}
}
