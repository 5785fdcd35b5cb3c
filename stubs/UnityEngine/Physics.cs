// Stand-in for the Unity engine: a sphere Collider (radius is the stand-in's own field), Rigidbody,
// Animator and NavMeshAgent, which walks a straight line to its destination.
using System;
using UnityEngine.AI;

namespace UnityEngine
{
	public class Collider : Component
	{
		public float radius = 0.5f;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	// No animation is played; a trigger is only taken.
	public class Animator : Behaviour
	{
		public void SetTrigger (string name) { }
	}
}

namespace UnityEngine.AI
{
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f, stoppingDistance;
		public Vector3 velocity;
		Vector3 destination;
		bool hasPath;

		// The straight path is found at once, so none is ever pending.
		public bool pathPending { get { return false; } }
		public float remainingDistance { get { return hasPath ? Vector3.Distance (transform.position, destination) : 0; } }
		public bool SetDestination (Vector3 target)
		{
			destination = target;
			return hasPath = true;
		}
		// Walks toward the destination and stops once within stoppingDistance of it.
		internal void Move (float deltaTime)
		{
			Vector3 way = destination - transform.position;
			float left = way.magnitude - stoppingDistance;
			velocity = hasPath && left > 0 ? way.normalized * speed : Vector3.zero;
			if (velocity == Vector3.zero)
				return;
			transform.position += way.normalized * Math.Min (speed * deltaTime, left + 0.001f);
			transform.rotation = Quaternion.LookRotation (way);
		}
	}
}
