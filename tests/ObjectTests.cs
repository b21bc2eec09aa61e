/*
 * Tests for spawning, destroying on trigger, pushing bodies, fading, following and switching
 * targets. Messages go in straight through SendMessage, Engine.Frame runs Awake, Start and Update,
 * and removal is checked by membership of Engine.scene, which Destroy leaves.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ObjectTests : SceneTest {
	[Fact]
	public void CreateSpawnsOneCopyForEachFire1() {
		GameObject cube = new GameObject("cube") { tag = "Cube" };
		cube.AddComponent<Renderer>();
		Create create = Add<Create>("spawner");
		create.newObject = cube.transform;
		create.transform.position = new Vector3(1, 2, 3);
		create.transform.eulerAngles = new Vector3(0, 90, 0);
		// Engine.Frame clears buttonsDown at the end of each frame, so this press lasts one frame
		// and the second frame must log nothing.
		Input.buttonsDown.Add("Fire1");
		Assert.Equal(new[] { "Cube created" }, Logged(() => Engine.Frame(0.02f)));
		Assert.Empty(Logged(() => Engine.Frame(0.02f)));
		// Instantiate copies the tag, so Single finds the one clone; a second clone would make it
		// throw.
		GameObject copy = GameObject.FindGameObjectsWithTag("Cube").Single(g => g != cube);
		Assert.Equal(new Vector3(1, 2, 3), copy.transform.position);
		// Three decimals, since the 90 degrees goes through a float quaternion and back.
		Assert.Equal(90, copy.transform.eulerAngles.y, 3);
		Assert.NotNull(copy.GetComponent<Renderer>());
	}

	[Fact]
	public void DestroyObjectGoesOnlyForTheNamedCollider() {
		DestroyObject target = Add<DestroyObject>();
		target.ObjectName = "Player";
		// The collider sits on its own object and takes that object's name; only the name Player
		// should destroy the target.
		target.gameObject.SendMessage("OnTriggerEnter", Add<Collider>("Enemy"));
		Assert.Contains(target.gameObject, Engine.scene);
		target.gameObject.SendMessage("OnTriggerEnter", Add<Collider>("Player"));
		Assert.DoesNotContain(target.gameObject, Engine.scene);
	}

	[Fact]
	public void ObjectRemoveLeavesItsFadeObjectWhereItStood() {
		GameObject puff = new GameObject("puff") { tag = "Puff" };
		ObjectRemove withPuff = Add<ObjectRemove>();
		withPuff.targetName = "Player";
		withPuff.FadeObject = puff;
		withPuff.transform.position = new Vector3(4, 0, 0);
		ObjectRemove plain = Add<ObjectRemove>();
		plain.targetName = "Player";
		withPuff.gameObject.SendMessage("OnTriggerEnter", Add<Collider>("Enemy"));
		Assert.Contains(withPuff.gameObject, Engine.scene);
		Collider player = Add<Collider>("Player");
		withPuff.gameObject.SendMessage("OnTriggerEnter", player);
		// Both removers meet the same Player collider; plain has no FadeObject and must still go,
		// while the puff's clone should stand where withPuff stood.
		plain.gameObject.SendMessage("OnTriggerEnter", player);
		Assert.DoesNotContain(withPuff.gameObject, Engine.scene);
		Assert.DoesNotContain(plain.gameObject, Engine.scene);
		GameObject copy = GameObject.FindGameObjectsWithTag("Puff").Single(g => g != puff);
		Assert.Equal(new Vector3(4, 0, 0), copy.transform.position);
	}

	static Rigidbody Hit(ObjectPhysics pusher, bool withBody, bool kinematic, Vector3 moveDirection) {
		Collider crate = Add<Collider>("crate");
		Rigidbody body = withBody ? crate.gameObject.AddComponent<Rigidbody>() : null;
		// Object's implicit bool is false for null, so this skips the bodiless case.
		if (body)
			body.isKinematic = kinematic;
		pusher.gameObject.SendMessage("OnControllerColliderHit", new ControllerColliderHit { collider = crate, moveDirection = moveDirection });
		return body;
	}

	[Fact]
	public void ObjectPhysicsPushesALooseBodyAlongTheGround() {
		ObjectPhysics pusher = Add<ObjectPhysics>();
		// The expected velocity is the move direction (1, 0.5, -1) with y dropped and x and z
		// doubled.
		Assert.Equal(new Vector3(2, 0, -2), Hit(pusher, true, false, new Vector3(1, 0.5f, -1)).velocity);
	}

	[Fact]
	public void ObjectPhysicsLeavesKinematicBodiesDownwardHitsAndBarePlaces() {
		ObjectPhysics pusher = Add<ObjectPhysics>();
		// A kinematic body, a hit going down (y -0.5) and a crate with no Rigidbody are each left
		// as found; the last returns null and must not throw.
		Assert.Equal(new Vector3(), Hit(pusher, true, true, new Vector3(1, 0, 0)).velocity);
		Assert.Equal(new Vector3(), Hit(pusher, true, false, new Vector3(1, -0.5f, 0)).velocity);
		Assert.Null(Hit(pusher, false, false, new Vector3(1, 0, 0)));
	}

	static float[] Alphas(fadeType type, int frames) {
		FadeObjects fade = Add<FadeObjects>();
		fade.fadeObject = type;
		Renderer renderer = fade.gameObject.AddComponent<Renderer>();
		return Enumerable.Range(0, frames).Select(frame => {
			Engine.Frame(0.1f);
			return renderer.material.color.a;
		}).ToArray();
	}

	[Fact]
	public void FadeInRisesEachFrameAndEndsAtOne() {
		float[] alphas = Alphas(fadeType.fadeIn, 8);
		// Alphas start at 0 and rise 0.18 a frame, 1.8 a second at 0.1 s a frame, rounded for
		// float drift; the seventh would be 1.08 and must read 1.
		Assert.Equal(new[] { 0, 0.18f, 0.36f, 0.54f, 0.72f, 0.9f }, alphas.Take(6).Select(a => (float)System.Math.Round(a, 4)));
		Assert.Equal(new[] { 1f, 1f }, alphas.Skip(6));
	}

	[Fact]
	public void FadeOutFallsPrintingEachValueAndEndsAtZero() {
		float[] alphas = null;
		string[] printed = Logged(() => alphas = Alphas(fadeType.fadeOut, 7));
		// Falling 0.18 a frame, the seventh reading would be -0.08 and must be 0; six of seven
		// frames print, the first print being 0.82, so the frame that reads 1 prints nothing.
		Assert.Equal(1, alphas[0]);
		Assert.Equal(0.82f, alphas[1], 4);
		Assert.Equal(0, alphas[6]);
		Assert.Equal(6, printed.Length);
		Assert.Equal(0.82f, float.Parse(printed[0]), 4);
	}

	[Fact]
	public void FadeLeavesAnObjectWithoutRenderer() {
		FadeObjects fadeIn = Add<FadeObjects>();
		FadeObjects fadeOut = Add<FadeObjects>();
		fadeOut.fadeObject = fadeType.fadeOut;
		// Without a Renderer a frame should print nothing, throw nothing and add no Renderer.
		Assert.Empty(Logged(() => Engine.Frame(0.1f)));
		Assert.Null(fadeIn.GetComponent<Renderer>());
	}

	static void AssertFacing(Transform watcher, Transform target) {
		// Forward is local z turned by the rotation, and it must point at the target within 1e-4.
		AssertNear((target.position - watcher.position).normalized, watcher.TransformDirection(Vector3.forward));
	}

	[Fact]
	public void FollowFacesItsTargetAsItMoves() {
		Follow follow = Add<Follow>();
		follow.target = new GameObject("target").transform;
		follow.target.position = new Vector3(0, 0, 5);
		Engine.Frame(0.02f);
		AssertFacing(follow.transform, follow.target);
		// (3, 4, -1) lies above and behind, so pitch is checked as well as yaw.
		follow.target.position = new Vector3(3, 4, -1);
		Engine.Frame(0.02f);
		AssertFacing(follow.transform, follow.target);
	}

	[Fact]
	public void SwitchHandsFollowItsNewTargetOnJump() {
		Follow follow = Add<Follow>();
		Switch switcher = follow.gameObject.AddComponent<Switch>();
		Transform first = new GameObject("first").transform;
		first.position = new Vector3(0, 0, 5);
		follow.target = first;
		switcher.switchToTarget = new GameObject("second").transform;
		switcher.switchToTarget.position = new Vector3(-5, 0, 0);
		Engine.Frame(0.02f);
		Assert.Same(first, follow.target);
		Input.buttonsDown.Add("Jump");
		Engine.Frame(0.02f);
		Assert.Same(switcher.switchToTarget, follow.target);
		// Follow was added before Switch and Engine.Frame runs scripts in component order, so in
		// the Jump frame Follow updates before the target changes; the new facing shows only a
		// frame later.
		Engine.Frame(0.02f);
		AssertFacing(follow.transform, switcher.switchToTarget);
	}
}
