using UnityEngine.AI;
using UnityEngine;

/// <summary>
/// Re-aims the NavMeshAgent at target every frame so it follows a moving target. target must be
/// assigned.
/// </summary>
public class TargetNavMesh : MonoBehaviour {

	/* This is a variable that is used to get the NavMeshAgent component. */
	private NavMeshAgent agent;
	/* This is a reference to the player's transform component. */
	public Transform target;
	void Start () {
		agent = GetComponent<NavMeshAgent> ();
		agent.SetDestination (target.position);

	}

	void Update () {
		agent.SetDestination (target.position);
	}
}
