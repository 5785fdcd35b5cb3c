/*
 * Runs the same two-second firing loop as EnemyFire, with rpg spawned at the identity rotation.
 * Each frame it finds the "prisoner"-tagged object again and yaws toward it. It has no damage
 * handling.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyFire1 : MonoBehaviour {

	GameObject prisoner;
    public AudioSource sound;
    public GameObject rpg;
    public GameObject pos;

	// Use this for initialization
	void Start () {
        
        StartCoroutine(hit());
    }
    IEnumerator hit()
    {
        sound.Play();
        Instantiate(rpg, pos.transform.position, Quaternion.identity);
        yield return new WaitForSeconds(2);
        StartCoroutine(hit());
    }

    // Update is called once per frame
    void Update () {
        prisoner = GameObject.FindGameObjectWithTag("prisoner");
        if (prisoner)
        {
            Quaternion rot = Quaternion.LookRotation(prisoner.transform.position - transform.position);
            // Yaw toward the prisoner plus 40 degrees, with pitch and roll held at 0.
            transform.rotation = Quaternion.Euler(0, rot.eulerAngles.y + 40, 0);

        }

    }
}
