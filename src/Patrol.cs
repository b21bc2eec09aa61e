using UnityEngine;
using System.Collections;

public class Patrol : MonoBehaviour {
	
	
	public int moveSpeed = 6;
	public float rotationSpeed = 1.8f;
	public string PathID = " ";
	public float pickNextWaypointDistance = 0.5f;
	
	
	// Use this for initialization
	void Start () {
		StartCoroutine(Patroling());
	}
	
	public IEnumerator Patroling () {
	        // Needs an object tagged PathID carrying AutoWayPoint; the walk starts at the waypoint
	        // nearest this object.
	        GameObject path = GameObject.FindWithTag(PathID);
			GameObject waypoint = path.GetComponent<AutoWayPoint>().FindClosest(transform.position, PathID);
			 
			while (true) {
				var destPos = waypoint.transform.position;
			 	// destPos was read before switching, so this frame still steers to the reached
			 	// waypoint; the new one applies next frame.
			 	if (Vector3.Distance(destPos, transform.position) < pickNextWaypointDistance)
					waypoint = PickNextWaypoint(waypoint);
				MoveTowards(destPos);
			 	yield return null;
			}
		}
	
		
	public void MoveTowards (Vector3 position){
		var direction = position - transform.position;
		// Flattening the direction keeps the walker upright, turning only about y.
		direction.y = 0;
		transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), rotationSpeed*Time.deltaTime);
		transform.eulerAngles = new Vector3(0,transform.eulerAngles.y,0);
			
		var forward = transform.TransformDirection(Vector3.forward);
		var curSpeed = Vector3.Dot(forward, direction.normalized);
		// Speed follows how directly the walker faces the target and is zero when it is beside or
		// behind, so it turns in place first.
		curSpeed = Mathf.Clamp01(curSpeed);
		
		direction = forward * moveSpeed * curSpeed;
		GetComponent<CharacterController>().SimpleMove(direction);
	}
	// Returns the connected waypoint that lies most in our forward direction
	public GameObject PickNextWaypoint (GameObject currentWaypoint){
		var forward = transform.TransformDirection(Vector3.forward);
		
		// assume our current waypoint is the best
		GameObject bestWaypoint = currentWaypoint;
		// Dot products lie in -1..1, so any connected waypoint beats -10; with no other connection
		// the current one is kept.
		float smallestAngle = -10.0f; // initialize at -10 so that the first waypoint we evaluate is better
		
		// look at the waypoints connected to the current waypoint
		foreach (GameObject waypoint in currentWaypoint.GetComponent<AutoWayPoint>().connected) {
			// which of these waypoints is most in our direction?
			var direction = Vector3.Normalize(waypoint.transform.position - transform.position);
			var dot = Vector3.Dot(direction, forward);
			if (dot > smallestAngle && waypoint != currentWaypoint) {
				smallestAngle = dot;
				bestWaypoint = waypoint;		
			}
		
		}
		// return the waypoint that is most in our direction
		return bestWaypoint;		
	}
	
}
