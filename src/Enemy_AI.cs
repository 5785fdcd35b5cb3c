using System.Collections;
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Walks the NavMeshAgent to target. A soldier (its hand tagged "hit") goes for the player instead
/// while the player is within attackRange. Once there, the hand (tagged "hit" or "hand") is turned off
/// and on each second, so that it enters the player's or the gate's trigger again.
/// </summary>
public class Enemy_AI : MonoBehaviour {
	public float damage = 10;
	public float attackRange = 15;
	public Transform target;
	NavMeshAgent agent;
	GameObject hand;

	void Start () {
		agent = GetComponent<NavMeshAgent> ();
		for (int i = 0; i < transform.childCount; i++) {
			GameObject child = transform.GetChild (i).gameObject;
			if (child.tag == "hit" || child.tag == "hand") {
				hand = child;
			}
		}
		StartCoroutine (swing ());
	}

	void Update () {
		Vector3 goal = target.position;
		GameObject player = GameObject.FindGameObjectWithTag ("Player");
		if (hand && hand.tag == "hit" && player && Vector3.Distance (player.transform.position, transform.position) < attackRange) {
			goal = player.transform.position;
		}
		agent.SetDestination (goal);
	}

	IEnumerator swing () {
		while (true) {
			yield return new WaitForSeconds (1);
			if (hand && agent.remainingDistance <= agent.stoppingDistance) {
				hand.SetActive (false);
				hand.SetActive (true);
			}
		}
	}

	void OnTriggerEnter (Collider col) {
		if (col.gameObject.tag == "particle") {
			col.gameObject.SetActive (false);
			GetComponent<DamageManager> ().ApplyDamage (100, Vector3.forward, 2);
		}
	}
}
