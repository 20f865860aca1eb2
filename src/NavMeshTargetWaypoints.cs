using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Sends the NavMeshAgent on this object through waypoints in order, on to the next once within
/// reachDistance of the current one, and stops at the last.
/// </summary>
public class NavMeshTargetWaypoints : MonoBehaviour {

	public Transform[] waypoints;
	public float reachDistance = 1f;

	private NavMeshAgent agent;
	private int current;

	void Start () {
		agent = GetComponent<NavMeshAgent> ();
	}

	void Update () {
		if (current < waypoints.Length - 1 && Vector3.Distance (transform.position, waypoints [current].position) < reachDistance) {
			current++;
		}
		agent.SetDestination (waypoints [current].position);
	}
}
