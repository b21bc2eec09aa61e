using UnityEngine;
using System.Collections;

public class AutoWayPoint : MonoBehaviour
{
	// connected waypoints
	public ArrayList connected = new ArrayList();
	
	// id of the path to follow on this level
	public string pathID = "path1";
	
	// radius of the capsule for linecasting to other waypoints
	public float kLineOfSightCapsuleRadius = 0.25f;
	
	// private list of waypoints
	private ArrayList waypoints = new ArrayList();

	/// <summary>
	/// Returns the tagged object nearest to pos. A null pathName falls back to pathID. Returns null
	/// when nothing carries the tag or every point is 100000 units or farther away.
	/// </summary>
	public GameObject FindClosest(Vector3 pos, string pathName) {
		// if the user specifies a different pathname, use that instead
		if (pathName == null) 
			pathName = pathID;
		
		// get all of the paths (which are tagged as pathName) and make an array
		GameObject[] pointsArr = GameObject.FindGameObjectsWithTag(pathName);
		
		// variables, list of points and closestDist initialized to large number.
		GameObject closestPoint = null;
		float closestDist = 100000.0f;
		
		// for each Point in pointsArr check the distances
		// finds the closest gameObject and distance
		foreach (GameObject point in pointsArr) {
			float distance = Vector3.Distance(point.transform.position, pos);
			if (distance < closestDist) {
				closestDist = distance;
				closestPoint = point;
			}
		}
		return closestPoint;
	}

	/// <summary>
	/// Lets the waypoint graph be rebuilt from the component's context menu in the editor.
	/// </summary>
	[ContextMenu("Update Waypoints")]
	public void UpdateWaypoints() {
		RebuildWaypointList();
	}
		
	/// <summary>
	/// Runs before any Start, so connected is already filled when Patrol begins walking.
	/// </summary>
	void Awake() {
		// do initial computation of waypoint layout
		RebuildWaypointList();
	}
	
	// Shows icons for each of the waypoints
	// we do this here because even if the object is not selected, we need to recalc the paths
	void OnDrawGizmos() {
		// The icon file follows this object's tag; any other tag draws no icon.
		if (gameObject.tag == "path1")
			Gizmos.DrawIcon(transform.position, "Waypoint1.tif");
		if (gameObject.tag == "path2")
			Gizmos.DrawIcon(transform.position, "Waypoint2.tif");
		if (gameObject.tag == "path3")
			Gizmos.DrawIcon(transform.position, "Waypoint3.tif");
		if (gameObject.tag == "path4")
			Gizmos.DrawIcon(transform.position, "Waypoint4.tif");
		if (gameObject.tag == "path5")
			Gizmos.DrawIcon(transform.position, "Waypoint5.tif");
	}
	
	// draws a line between all connected waypoints when this object is selected
	void OnDrawGizmosSelected() {
		// if there are not waypoints found (and we are being tested in game mode),
		// then call the function to load them.
		if (waypoints.Count == 0)
	       RebuildWaypointList();
			
		// send a line to each connected waypoint
		foreach(GameObject n in connected) {
			
			// if there is something between waypoints, sent a red line
		    if (Physics.Linecast(transform.position, n.transform.position)) {
				// Red marks a link blocked by a collider; an open link takes the neighbour's path
				// colour.
				Gizmos.color = Color.red;
				Gizmos.DrawLine(transform.position, n.transform.position);
			 }
			// Assign colors to the waypoints and connection lines
			else {
				if (n.tag == "path1")
					Gizmos.color = Color.green;
				if (n.tag == "path2")
					Gizmos.color = Color.blue;
				if (n.tag == "path3")
					Gizmos.color = Color.yellow;
				if (n.tag == "path4")
					Gizmos.color = Color.cyan;
				if (n.tag == "path5")
					Gizmos.color = Color.magenta;
				Gizmos.DrawLine(transform.position, n.transform.position);
			}
		}
	}
	
	/// <summary>
	/// Only objects tagged pathID take part in the graph.
	/// </summary>
	public void RebuildWaypointList() {
		// find all game objects tagged as pathID using the GameObject.FindGameObjectsWithTag function
		GameObject[] pointArr = GameObject.FindGameObjectsWithTag(pathID);
		
		// turn the array into a list, so that we can add / remove nodes easily
		waypoints = new ArrayList(pointArr);
		
		// after this operation, recalculate the neighbors of each waypoint found
		foreach(GameObject waypoint in waypoints) {
			waypoint.GetComponent<AutoWayPoint>().RecalculateConnectedWaypoints();
		}
	}
	
	/// <summary>
	/// Keeps every other waypoint where a capsule of radius kLineOfSightCapsuleRadius, spanning the
	/// two positions, touches no collider. A new list is assigned, so any reference to the old list
	/// keeps its old contents.
	/// </summary>
	public void RecalculateConnectedWaypoints() {
		// clear all of the connected waypoints
		connected = new ArrayList();
			
		// for each waypoint in the list, check if it's connected to this waypoint
		foreach (GameObject waypoint in waypoints) {
			// first check: don't connect to yourself
			if (waypoint == gameObject)
				continue;
			
			// do linecasting using capsules,
			// if there's no collision between us and the waypoint, we can add it to
			// our list of connections
			if (!Physics.CheckCapsule(transform.position, 
	                                     waypoint.transform.position, 
	                                     kLineOfSightCapsuleRadius)) {
				connected.Add(waypoint);
			}
		}
	}
}
