using UnityEngine;

/// <summary>
/// Zombie and prisoner modes: while the game runs, makes an enemy at a random spawn point every
/// interval seconds, as long as fewer than max of those it made are alive. count is how many it made
/// this run; GameManager resets it.
/// </summary>
public class EnemySpawner : MonoBehaviour {
	public static int count;
	public GameObject enemy;
	public Transform[] spawnPoints;
	public int max = 5;
	public float interval = 3;
	float timer;

	void Update () {
		if (!GameManager.starttime_flag) {
			return;
		}
		timer += Time.deltaTime;
		if (timer < interval || count - FindObjectOfType<GameManager> ().deadcount >= max) {
			return;
		}
		timer = 0;
		Transform point = spawnPoints [Random.Range (0, spawnPoints.Length)];
		Instantiate (enemy, point.position, point.rotation);
		count++;
	}
}
