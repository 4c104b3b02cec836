/*
 * Tests for the cargo scripts: Drag2 (pointer dragging and blasting on the ground), Drag, Objhit's
 * goods count, the Landmite mine, and the wpobstacle obstacle that moveCarNow starts. Box and
 * Cargo build colliders that the pointer presses at screen (100, 100) are expected to hit. Each
 * test then feeds presses, pointer moves, collisions or triggers through Host and SendMessage, and
 * checks positions, Rigidbody settings, static flags and the loaded level. Static flags such as
 * disableLoadDrag, ispaused, truckblast, ishit and goodscount are set by the tests that depend on
 * them before they act.
 */
using UnityEngine;
using Xunit;

public class CargoTest : HostTest
{
	static GameObject Box (string name, float x)
	{
		// The camera is set 10 back along z, and the 20-unit collider around (x, 100) is what the
		// pointer presses at (100, 100) are meant to land on.
		Program.BuildCamera ().transform.position = new Vector3 (0, 0, -10);
		GameObject go = new GameObject (name);
		go.transform.position = new Vector3 (x, 100, 0);
		go.AddComponent<BoxCollider> ().size = new Vector3 (20, 20, 20);
		return go;
	}

	static Drag2 Cargo ()
	{
		new GameObject ("pausescreen");
		GameObject go = Box ("cargo", 100);
		go.AddComponent<Rigidbody> ();
		go.AddComponent<Renderer> ();
		// A child renderer is added so the blast tests can check that both the parent's and the
		// child's renderers go off.
		new GameObject ("part").AddComponent<Renderer> ().transform.parent = go.transform;
		Drag2 d = go.AddComponent<Drag2> ();
		d.blastEffect = new GameObject ("blast").transform;
		// One frame runs so Drag2 has started before the test presses or hits it.
		Host.Frame ();
		return d;
	}

	static void Hit (Component c, string other)
	{
		// The collision is sent directly with a fresh object of the given name, so only the other
		// object's name varies.
		c.SendMessage ("OnCollisionEnter", new Collision (new GameObject (other)));
	}

	[Fact]
	public void DraggedCargoMovesAndReleaseRestoresItsSettings ()
	{
		// Both static flags are cleared so that dragging is allowed.
		JControlledCar.disableLoadDrag = JControlledCar.ispaused = false;
		Drag2 d = Cargo ();
		Rigidbody body = d.rigidbody;
		Host.Press (100, 100);
		Host.Frame ();
		Assert.False (body.useGravity);
		Assert.True (body.freezeRotation);
		Host.Pointer (120, 110);
		Host.Frame ();
		// The load does not follow the pointer exactly: x stays 100, y rises by only 0.5 and z
		// goes to -1.
		Assert.Equal (new Vector3 (100, 100.5f, -1), d.transform.position);
		Host.Release ();
		Host.Frame ();
		Assert.True (body.useGravity);
		Assert.False (body.freezeRotation);
	}

	[Theory]
	[InlineData (true, false)]
	[InlineData (false, true)]
	public void CargoStaysWhenDragIsDisabledOrPaused (bool disabled, bool paused)
	{
		JControlledCar.disableLoadDrag = disabled;
		JControlledCar.ispaused = paused;
		Drag2 d = Cargo ();
		Host.Press (100, 100);
		Host.Frame ();
		Host.Pointer (120, 110);
		Host.Frame ();
		// With dragging disabled or paused, the load keeps its start position, and gravity is
		// still on after release.
		Assert.Equal (new Vector3 (100, 100, 0), d.transform.position);
		Host.Release ();
		Host.Frame ();
		Assert.True (d.rigidbody.useGravity);
	}

	[Theory]
	[InlineData ("ground", false, true)]
	[InlineData ("road", false, true)]
	[InlineData ("platform", false, true)]
	[InlineData ("DummyfootPathCollider", false, true)]
	[InlineData ("speedbraker", false, true)]
	[InlineData ("truck", false, false)]
	[InlineData ("truck", true, true)]
	public void CargoHittingGroundBlastsAndFailsTheLevel (string other, bool blasted, bool blasts)
	{
		Drag2 d = Cargo ();
		// Any of the five ground names always blasts. A truck hit blasts only when truckblast is
		// already true.
		Drag2.truckblast = blasted;
		Hit (d, other);
		Assert.Equal (blasts, d.blastEffect.gameObject.activeSelf);
		Assert.Equal (blasts, d.blastEffect.position == d.transform.position);
		Assert.Equal (!blasts, d.renderer.enabled || d.transform.GetChild (0).renderer.enabled);
		// The level-fail load comes just after 3 s: it has not happened at 2.96 s, it has by 3.02
		// s, and it never happens without a blast.
		Host.Run (2.96f);
		Assert.Equal ("", Application.loadedLevelName);
		Host.Run (0.06f);
		Assert.Equal (blasts ? "levelfail" : "", Application.loadedLevelName);
	}

	[Fact]
	public void DragMovesItsObjectUnderThePointer ()
	{
		GameObject go = Box ("crate", 95);
		go.AddComponent<Drag> ();
		Host.Press (100, 100);
		Host.Frame ();
		Host.Pointer (104, 98);
		Host.Frame ();
		// The crate is pressed 5 units left of its centre, yet it ends exactly under the pointer
		// at (104, 98, 0) rather than keeping that offset.
		Assert.Equal (new Vector3 (104, 98, 0), go.transform.position);
	}

	[Theory]
	[InlineData ("truck", false, true)]
	[InlineData ("base", false, true)]
	[InlineData ("platform", true, false)]
	[InlineData ("road", true, true)]
	public void DragIshitFollowsWhatItLandsOn (string other, bool before, bool after)
	{
		// Hitting a truck or base leaves ishit true, hitting a platform leaves it false, and after
		// road a true value is still true.
		Drag.ishit = before;
		Hit (new GameObject ("crate").AddComponent<Drag> (), other);
		Assert.Equal (after, Drag.ishit);
	}

	[Theory]
	[InlineData ("platform", 2, 1)]
	[InlineData ("road_DeadPoint", 2, 1)]
	[InlineData ("truck", 2, 2)]
	[InlineData ("platform", 0, 0)]
	public void GoodsLandingLowerTheCountOnce (string other, int count, int left)
	{
		// A second landing on the same goods lowers nothing more, a count of 0 stays 0, and a
		// truck landing does not count.
		selectlevel.goodscount = count;
		Objhit goods = new GameObject ("goods").AddComponent<Objhit> ();
		Hit (goods, other);
		Hit (goods, other);
		Assert.Equal (left, selectlevel.goodscount);
	}

	[Theory]
	[InlineData ("truck", true)]
	[InlineData ("cargo", false)]
	public void TruckSetsOffTheLandMine (string other, bool blasts)
	{
		GameObject mine = new GameObject ("mine");
		mine.transform.position = new Vector3 (3, 0, 7);
		mine.AddComponent<Renderer> ();
		new GameObject ("cap").AddComponent<Renderer> ().transform.parent = mine.transform;
		GameObject blast = new GameObject ("blast");
		blast.AddComponent<ParticleSystem> ();
		blast.SetActive (false);
		mine.AddComponent<Landmite> ().blastEffect = blast.transform;
		Host.Frame ();
		// SendMessage on the Transform reaches the Landmite on the same object.
		Hit (mine.transform, other);
		Assert.Equal (blasts, blast.activeSelf && blast.particleSystem.isPlaying);
		Assert.Equal (blasts, blast.transform.position == mine.transform.position);
		// Only a truck sets the mine off. The blast then moves to the mine and plays, and both the
		// mine's renderer and its child's go off.
		Assert.Equal (!blasts, mine.renderer.enabled || mine.transform.GetChild (0).renderer.enabled);
	}

	static Transform Point (float x, float y)
	{
		GameObject go = new GameObject ("waypoint");
		go.transform.position = new Vector3 (x, y, 0);
		return go.transform;
	}

	[Theory]
	[InlineData ("truck", false, 4)]
	[InlineData ("truck", true, 3)]
	[InlineData ("car", false, 0)]
	public void ObstacleGoesOnOnceTheTruckEntersTheTrigger (string enters, bool loop, float y)
	{
		GameObject go = new GameObject ("obstacle");
		wpobstacle ob = go.AddComponent<wpobstacle> ();
		// The two waypoints are 4 units apart. At speed 10, the 0.48 s run below allows about 4.8
		// units of travel.
		ob.waypoints = new[] { Point (2, 0), Point (2, 4) };
		ob.speed = 10;
		ob.waypointRadius = 0.1f;
		ob.loop = loop;
		GameObject trigger = new GameObject ("trigger");
		trigger.AddComponent<moveCarNow> ();
		// Until a truck enters the trigger, the obstacle stays at its first waypoint.
		Host.Run (1);
		Assert.Equal (new Vector3 (2, 0, 0), go.transform.position);
		trigger.SendMessage ("OnTriggerEnter", new GameObject (enters).AddComponent<BoxCollider> ());
		Host.Frame ();
		Assert.Equal (y > 0, wpobstacle.tyrestop);
		Host.Run (0.48f);
		// Without loop the obstacle stops at y 4. With loop it turns back toward y 0 and ends near
		// 3, which precision 0 rounds to. When a car enters instead, the obstacle stays at 0.
		Assert.Equal (y, go.transform.position.y, 0);
	}
}
