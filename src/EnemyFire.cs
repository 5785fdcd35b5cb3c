/*
 * Fires rpg every 2 seconds and keeps turning toward the "Player"-tagged object. The hit coroutine
 * plays the sound, spawns rpg at pos facing yaw 90, waits, then starts a new copy of itself, and
 * Update finds the player again each frame. A trigger from a "particle"-tagged collider applies
 * 100 damage through DamageManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyFire : MonoBehaviour {

	GameObject player;
    public AudioSource sound;
    public GameObject rpg;
    public GameObject pos;

	// Use this for initialization
	void Start () {
        player = GameObject.FindGameObjectWithTag("Player");
        
        StartCoroutine(hit());
    }
    IEnumerator hit()
    {
        sound.Play();
        Instantiate(rpg, pos.transform.position, Quaternion.Euler(0.0f, 90.0f, 0.0f));
        yield return new WaitForSeconds(2);
        StartCoroutine(hit());
    }

    // Update is called once per frame
    void Update () {
        player = GameObject.FindGameObjectWithTag("Player");
        if (player)
        {
            Quaternion rot = Quaternion.LookRotation(player.transform.position - transform.position);
            // Only yaw is kept, plus 40 degrees, so a player straight along +z gives a yaw of 40.
            transform.rotation = Quaternion.Euler(0, rot.eulerAngles.y + 40, 0);

        }
    }
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "particle")
        {
            Debug.Log("damage");
            gameObject.GetComponent<DamageManager>().ApplyDamage(100, Vector3.forward, 2);
        }
    }
}
