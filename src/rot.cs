using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.AI;
public class rot : MonoBehaviour
{
	NavMeshAgent car;
	int speed = 80;

	// Use this for initialization
	void Start () {
		car = GetComponentInParent<NavMeshAgent>();
	}
	// Update is called once per frame
	void FixedUpdate()
	{
		
		// Spins the object about X in proportion to the parent agent's speed. For example, 5 times
		// 0.02 times 80 gives 8 degrees per physics step.
		transform.Rotate (car.velocity.magnitude * Time.fixedDeltaTime * speed, 0, 0);
	}
}
