/*
 * Tests for waypoint linking, lookup, gizmos and patrol. Each waypoint's tag and pathID share one
 * string, and links follow Physics.Linecast, which in the stub blocks where a segment passes
 * within a collider's 0.5 radius; waypoints carry no collider, so only walls block.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class WaypointTests : SceneTest {
	static GameObject Waypoint(string tag, float x, float z) {
		AutoWayPoint waypoint = Add<AutoWayPoint>(tag + " waypoint");
		waypoint.gameObject.tag = waypoint.pathID = tag;
		waypoint.transform.position = new Vector3(x, 0, z);
		return waypoint.gameObject;
	}

	static Collider Wall(float x, float z) {
		Collider wall = Add<Collider>("wall");
		wall.transform.position = new Vector3(x, 0, z);
		return wall;
	}

	static IEnumerable<GameObject> Links(GameObject waypoint) {
		return waypoint.GetComponent<AutoWayPoint>().connected.Cast<GameObject>();
	}

	/// <summary>
	/// Three waypoints of path1 in an L, a wall across the diagonal from a to c.
	/// </summary>
	static (GameObject a, GameObject b, GameObject c, Collider wall) Path() {
		// a (0, 0), b (10, 0), c (10, 10); the wall at (5, 5) lies on the a–c segment and 5 from
		// the others, so only a and c cannot see each other.
		return (Waypoint("path1", 0, 0), Waypoint("path1", 10, 0), Waypoint("path1", 10, 10), Wall(5, 5));
	}

	[Fact]
	public void WaypointsLinkToTheOthersOfTheirPathInSight() {
		var (a, b, c, wall) = Path();
		GameObject other = Waypoint("path2", 0, 10);
		Engine.Frame(0.02f);
		Assert.Equal(new[] { b }, Links(a));
		Assert.Equal(new[] { a, c }, Links(b));
		Assert.Equal(new[] { b }, Links(c));
		// other is the only path2 waypoint, so it links to nothing.
		Assert.Empty(Links(other));
	}

	[Fact]
	public void UpdateWaypointsRebuildsEveryLinkAfterAColliderMoves() {
		var (a, b, c, wall) = Path();
		Engine.Frame(0.02f);
		wall.transform.position = new Vector3(5, 0, 0);
		// The wall at (5, 0) now cuts a–b and frees a–c; the call on a alone must rebuild every
		// waypoint's links.
		a.GetComponent<AutoWayPoint>().UpdateWaypoints();
		Assert.Equal(new[] { c }, Links(a));
		Assert.Equal(new[] { c }, Links(b));
		Assert.Equal(new[] { a, b }, Links(c));
	}

	[Fact]
	public void FindClosestTakesTheNearestOfTheTagWithinRange() {
		var (a, b, c, wall) = Path();
		AutoWayPoint finder = a.GetComponent<AutoWayPoint>();
		GameObject far = Waypoint("path2", 200000, 0);
		Assert.Same(b, finder.FindClosest(new Vector3(9, 0, 2), null));
		// Distance 50000 is in range and 200000 is not, so the range lies between; an unknown tag
		// gives null.
		Assert.Same(far, finder.FindClosest(new Vector3(150000, 0, 0), "path2"));
		Assert.Null(finder.FindClosest(new Vector3(), "path2"));
		Assert.Null(finder.FindClosest(new Vector3(), "path9"));
	}

	[Fact]
	public void GizmosDrawIconsByTagAndLinesRedWhereBlocked() {
		GameObject a = Waypoint("path1", 0, 0);
		GameObject b = Waypoint("path1", 10, 0);
		GameObject[] others = { Waypoint("path3", 0, 10), Waypoint("path3", 0, 20), Waypoint("road", 0, 30) };
		foreach (GameObject waypoint in others.Prepend(a))
			waypoint.SendMessage("OnDrawGizmos");
		// The road waypoint draws no icon, so four objects give three.
		Assert.Equal(new[] { "Waypoint1.tif", "Waypoint3.tif", "Waypoint3.tif" }, Gizmos.drawn.Select(d => d.icon));
		Gizmos.drawn.Clear();
		a.SendMessage("OnDrawGizmosSelected");
		others[0].SendMessage("OnDrawGizmosSelected");
		Wall(5, 0);
		a.SendMessage("OnDrawGizmosSelected");
		// a's clear line to b is green and the path3 line yellow; with a wall at (5, 0) a's line
		// turns red, still ending at b.
		Assert.Equal(new[] { Color.green, Color.yellow, Color.red }, Gizmos.drawn.Select(d => d.color));
		Assert.Equal(b.transform.position, Gizmos.drawn[2].to);
	}

	[Fact]
	public void PatrolTurnsToTheNearestWaypointThenWalksTheLinks() {
		var (a, b, c, wall) = Path();
		Patrol walker = Add<Patrol>("walker");
		walker.gameObject.AddComponent<CharacterController>();
		walker.PathID = "path1";
		walker.transform.position = new Vector3(1, 0, -2);
		walker.transform.eulerAngles = new Vector3(0, 180, 0);
		Engine.Frame(0.02f);
		Assert.Equal(new Vector3(1, 0, -2), walker.transform.position);
		Vector3 towardsA = new Vector3(-1, 0, 2).normalized;
		// Facing 180 the walker looks down -z, and (0, 0, -1) dotted with the direction to a,
		// (-0.447, 0, 0.894), is -0.894; above -0.89 means the first frame turned it without
		// moving it.
		Assert.True(Vector3.Dot(walker.transform.TransformDirection(Vector3.forward), towardsA) > -0.89f);
		List<GameObject> reached = new List<GameObject>();
		for (int frame = 0; frame < 3000 && reached.Count < 5; frame++) {
			Engine.Frame(0.02f);
			GameObject near = new[] { a, b, c }.FirstOrDefault(w => Vector3.Distance(w.transform.position, walker.transform.position) < walker.pickNextWaypointDistance);
			if (near && near != reached.LastOrDefault())
				reached.Add(near);
		}
		// c links only to b, so the walker should turn back: a, b, c, b, a.
		Assert.Equal(new[] { a, b, c, b, a }, reached);
	}

	[Fact]
	public void PatrolPicksTheLinkMostAhead() {
		var (a, b, c, wall) = Path();
		Engine.Frame(0.02f);
		Patrol walker = Add<Patrol>("walker");
		walker.transform.position = b.transform.position;
		// Facing +z at b, c is the link most ahead; Euler y -90 turns forward to -x, towards a;
		// from a, b is the only link.
		Assert.Same(c, walker.PickNextWaypoint(b));
		walker.transform.eulerAngles = new Vector3(0, -90, 0);
		Assert.Same(a, walker.PickNextWaypoint(b));
		Assert.Same(b, walker.PickNextWaypoint(a));
	}
}
