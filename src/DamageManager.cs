using UnityEngine;

/// <summary>
/// Enemy health. Past zero HP the enemy is turned off and counted in the scene's GameManager; in
/// career mode the next enemy comes in, and the level is complete once all of its enemies are dead.
/// </summary>
public class DamageManager : MonoBehaviour {
	public int HP = 100;

	public void ApplyDamage (int damage, Vector3 velocity, float distance) {
		// A dead enemy takes no more, so a hit that two scripts report is counted once.
		if (HP <= 0) {
			return;
		}
		HP -= damage;
		if (HP <= 0) {
			gameObject.SetActive (false);
			GameManager gm = FindObjectOfType<GameManager> ();
			gm.deadcount++;
			if (GameManager.mode == "career") {
				gm.spawnenem ();
				if (gm.deadcount >= gm.totalenem [GameManager.lvl_no]) {
					GameManager.lvlcomp_flag = true;
				}
			}
		}
	}
}
