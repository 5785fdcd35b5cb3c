using UnityEngine;
using UnityEngine.AI;
/// <summary>
/// Drives a NavMeshAgent through the targets array in order and stops at the last one.
/// </summary>
public class jeeps : MonoBehaviour {
	public Transform[] targets;
	private NavMeshAgent agent;
	private int i;
	void Start () {
		agent = GetComponent<NavMeshAgent>();
		movetolocation(targets[0].position);
	}
	public void movetolocation(Vector3 location)
	{
		
		agent.SetDestination(location);
	}
	void Update () {
		// A distance under 15, once the new path is ready, counts as arrival. After the last target,
		// i keeps increasing every frame, but no further destination is set.
		if( !agent.pathPending && agent.remainingDistance < 15 ) {
			i ++;
			if( i < targets.Length ) {
				movetolocation (targets[i].position); 
			}
		}
	}
}
