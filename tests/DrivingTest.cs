/*
 * Tests for the driving scene and its controls. Level builds a scene of named objects and touch
 * buttons, registers a truck template as an asset, runs one frame and returns the spawned car. The
 * tests then drive that car with Host keys, axes, presses and taps, and read back wheel torque,
 * steering, gear, camera position, time scale and the loaded level. Controls builds the separate
 * multitouch1, multi and steering panel, and Car builds the carscene3 checkpoint car; the
 * wheelalign test needs neither.
 */
using UnityEngine;
using Xunit;

public class DrivingTest : HostTest
{
	/// <summary>
	/// The drive-pedal texture from the last Level call, kept so a test can Hold it.
	/// </summary>
	GUITexture drive;

	static GameObject Make (string name, Vector3 at, Transform parent = null)
	{
		GameObject g = new GameObject (name);
		g.transform.position = at;
		g.transform.parent = parent;
		return g;
	}

	static void Hold (GUITexture t)
	{
		// The press lands at the centre of the texture's screen rectangle, so it hits that button
		// whatever its size.
		Vector2 p = t.GetScreenRect ().center;
		Host.Press (p.x, p.y);
	}

	JControlledCar Level (string level, int gear = 0, string truck = "truck1")
	{
		Host.Level (level);
		JControlledCar.camview = 1;
		// truck1 is stored as null, the default choice. Any other name is stored as the selected
		// truck, and SpawnsSelectedTruck expects it to spawn as "<name>(Clone)".
		selectedBikeData.selectedbike = truck == "truck1" ? null : truck;
		Drag2.truckblast = false;
		selectlevel.kkmaxtime = 75;
		foreach (string n in new[] { "pause", "pausescreen", "timerpatch", "driver" })
			Host.Texture (n, 0.9f, 0.9f, 64, 32);
		new GameObject ("BrakeHelp");
		Make ("Driverpositionnew", new Vector3 (1, 2, 3));
		Make ("Playerpos", new Vector3 (5, 0, 0));
		GameObject buttons = new GameObject ("NewPlayareabtns");
		multitouch m = new GameObject ("multitouch").AddComponent<multitouch> ();
		m.GDrivee = drive = Host.Texture ("drive", 0.9f, 0.1f, 0, 0);
		m.Gbrake = Host.Texture ("brake", 0.8f, 0.1f, 0, 0);
		drive.transform.parent = m.Gbrake.transform.parent = buttons.transform;
		Program.BuildCamera ().gameObject.AddComponent<newsmoothfollow> ();
		GameObject t = new GameObject (truck);
		t.AddComponent<Rigidbody> ();
		WheelCollider[] w = new WheelCollider[4];
		for (int i = 0; i < 4; i++)
			w [i] = Make ("wheel", Vector3.zero, t.transform).AddComponent<WheelCollider> ();
		Make ("lookat", Vector3.zero, t.transform);
		Make ("CubeCamara", new Vector3 (0, 5, -10), t.transform);
		Make ("topviewcamera", new Vector3 (0, 30, 0), t.transform);
		// The template is registered under the truck's name. The car checked later is expected to
		// be the spawned clone, "truck1(Clone)", standing at Playerpos (5, 0, 0).
		Host.Asset (truck, t);
		JControlledCar car = t.AddComponent<JControlledCar> ();
		car.frontleft = w [0];
		car.frontright = w [1];
		car.rearleft = w [2];
		car.rearright = w [3];
		// Three ratios, so gears 0 to 2 are valid start gears in GearFollowsWheelRpm.
		car.gearratio = new float[] { 3, 2, 1 };
		car.currentgear = gear;
		Host.Frame ();
		return Object.FindObjectOfType<JControlledCar> ();
	}

	[Fact]
	public void PedalDrivesTruckAndObstacleFailsLevel ()
	{
		JControlledCar car = Level ("LEVEL3");
		Hold (drive);
		Host.Run (0.1f);
		Assert.True (JControlledCar.started);
		Assert.Equal (3, JControlledCar.currentlevel);
		Assert.True (car.rearleft.motorTorque > 0);
		car.SendMessage ("OnCollisionEnter", new Collision (new GameObject ("obstacle")));
		Host.Frame ();
		Assert.Equal ("levelfail", Application.loadedLevelName);
	}

	[Theory]
	[InlineData (KeyCode.UpArrow, false, 20.83f, false)]
	[InlineData (KeyCode.UpArrow, true, -8.33f, false)]
	[InlineData (KeyCode.DownArrow, false, 0, false)]
	[InlineData (KeyCode.None, false, 0, true)]
	public void PedalsSetDriveAndStop (KeyCode key, bool reverse, float torque, bool stops)
	{
		JControlledCar car = Level ("LEVEL3");
		multitouch.gearG = reverse;
		Host.Key (key, true);
		Host.Frame ();
		// Velocity is set after the first frame so the next frame shows whether the pedals stop
		// the truck. It is expected to come to rest only when no key is held.
		car.rigidbody.velocity = Vector3.one;
		Host.Frame ();
		Assert.Equal (torque, car.frontleft.motorTorque, 2);
		Assert.Equal (stops, car.rigidbody.velocity == Vector3.zero);
	}

	[Fact]
	public void BrakeLowersDriveTorqueEachStep ()
	{
		JControlledCar car = Level ("LEVEL3");
		Host.Key (KeyCode.UpArrow, true);
		Host.Run (0.04f);
		Host.Key (KeyCode.UpArrow, false);
		Host.Key (KeyCode.DownArrow, true);
		Host.Run (0.04f);
		// With the brake held, front torque drops by a tenth per frame (18.75 × 0.9 = 16.875), and
		// the rear wheels get half of that, 8.4375.
		Assert.Equal (18.75f, car.frontleft.motorTorque, 4);
		Host.Frame ();
		Assert.Equal (16.875f, car.frontleft.motorTorque, 4);
		Assert.Equal (8.4375f, car.rearleft.motorTorque, 4);
	}

	[Fact]
	public void TouchWhileRollingBackSlipsFrontWheelsUntilRollingOn ()
	{
		JControlledCar car = Level ("LEVEL3");
		// Negative front-wheel rpm means rolling back. A touch then is expected to cut front grip
		// to 0.05 forward and 0.022 sideways, and positive rpm brings both back to 1.
		car.frontleft.rpm = car.frontright.rpm = -10;
		Host.Press (640, 400);
		Host.Frame ();
		Assert.Equal (new[] { 0.05f, 0.022f }, new[] { car.frontright.forwardFriction.stiffness, car.frontleft.sidewaysFriction.stiffness });
		car.frontleft.rpm = car.frontright.rpm = 10;
		Host.Frame ();
		Assert.Equal (new[] { 1f, 1f }, new[] { car.frontright.forwardFriction.stiffness, car.frontleft.sidewaysFriction.stiffness });
	}

	[Theory]
	[InlineData (90, 0, 30)]
	[InlineData (-20, 0, -20)]
	[InlineData (0, -0.5f, -15)]
	public void WheelAndArrowsSteerFrontWheelsWithinThirty (float wheel, float axis, float angle)
	{
		JControlledCar car = Level ("LEVEL3");
		// The wheel angle is expected to be clamped at 30 (90 gives 30) and passed through below
		// it (-20 stays -20). With the wheel centred, the Horizontal axis is scaled by 30, so -0.5
		// gives -15.
		steering.angle = wheel;
		Host.Axis ("Horizontal", axis);
		Host.Frame ();
		Assert.Equal (new[] { angle, angle }, new[] { car.frontleft.steerAngle, car.frontright.steerAngle });
	}

	[Theory]
	[InlineData (0, 500, 0)]
	[InlineData (0, 1000, 1)]
	[InlineData (2, 400, 0)]
	[InlineData (2, 200, 2)]
	public void GearFollowsWheelRpm (int gear, float rpm, int expected)
	{
		JControlledCar car = Level ("LEVEL3", gear);
		car.frontleft.rpm = car.frontright.rpm = rpm;
		Host.Frame ();
		Assert.Equal (expected, car.currentgear);
	}

	[Theory]
	[InlineData ("Destination", "levelcomplete")]
	[InlineData ("obstacle (1)", "LEVEL3")]
	public void CollisionEndsLevelByExactName (string other, string loaded)
	{
		JControlledCar car = Level ("LEVEL3");
		// Only the exact name "obstacle" fails the level, so "obstacle (1)" leaves LEVEL3 loaded,
		// while "Destination" loads levelcomplete.
		car.SendMessage ("OnCollisionEnter", new Collision (new GameObject (other)));
		Host.Run (0.04f);
		Assert.Equal (loaded, Application.loadedLevelName);
	}

	[Fact]
	public void CameraButtonCyclesViewsWithCabOverlayAndPauseResumes ()
	{
		// Set before the level loads, so the later assertion shows that starting the level clears
		// it.
		JControlledCar.ispaused = true;
		Level ("LEVEL3");
		foreach (int view in new[] { 2, 3, 1 }) {
			Host.Tap (160, 700);
			Assert.Equal (view, JControlledCar.camview);
			// GameObject.Find sees only active objects, so null here means the cab overlay is off
			// in views 1 and 3.
			Assert.Equal (view == 2, Find ("driver") != null);
		}
		Assert.False (JControlledCar.ispaused);
		GUITexture pause = Find ("pause").guiTexture;
		// The first tap pauses (pausescreen shown, time scale 0); the second tap resumes.
		Host.Tap (pause);
		Assert.NotNull (Find ("pausescreen"));
		Assert.Equal (0, Time.timeScale);
		Host.Tap (pause);
		Assert.Null (Find ("pausescreen"));
		Assert.Equal (1, Time.timeScale);
		Assert.False (JControlledCar.ispaused);
	}

	[Fact]
	public void TruckSpawnsAtPlayerposAndCountdownFailsAtZero ()
	{
		JControlledCar car = Level ("LEVEL3");
		Assert.Equal ("truck1(Clone)", car.name);
		Assert.Equal (new Vector3 (5, 0, 0), car.transform.position);
		Host.Key (KeyCode.UpArrow, true);
		Host.Run (0.1f);
		// With the pedal held, the countdown starts from kkmaxtime 75 s and is drawn as 01:15.
		// After 74 more seconds it reads 00:01, and one more second fails the level.
		Assert.Contains ("01:15", Host.drawn);
		Host.Run (74);
		Assert.Contains ("00:01", Host.drawn);
		Host.Run (1);
		Assert.Equal ("levelfail", Application.loadedLevelName);
	}

	[Fact]
	public void SpawnsSelectedTruck ()
	{
		Assert.Equal ("truck4(Clone)", Level ("LEVEL3", 0, "truck4").name);
	}

	[Theory]
	[InlineData (1, 5, 5, -10)]
	[InlineData (2, 1, 2, 3)]
	[InlineData (3, 5, 30, 0)]
	public void CameraFollowsChosenView (int view, float x, float y, float z)
	{
		Level ("LEVEL3");
		JControlledCar.camview = view;
		Host.Run (5);
		// View 1 is Playerpos (5, 0, 0) plus the CubeCamara offset (0, 5, -10). View 2 is
		// Driverpositionnew (1, 2, 3). View 3 is Playerpos plus the topviewcamera offset (0, 30,
		// 0).
		Assert.True (Vector3.Distance (new Vector3 (x, y, z), Camera.main.transform.position) < 0.01f);
	}

	[Fact]
	public void TruckBlastSlowsTimeToHalfForTwoSeconds ()
	{
		Level ("LEVEL3");
		Drag2.truckblast = true;
		Host.Run (3.9f);
		// The flag is cleared before the checks, so the 0.5 scale seen here comes from the blast
		// already under way, and 0.2 s later the scale is back to 1.
		Drag2.truckblast = false;
		Assert.Equal (0.5f, Time.timeScale);
		Host.Run (0.2f);
		Assert.Equal (1f, Time.timeScale);
	}

	[Theory]
	[InlineData ("LEVEL1", false)]
	[InlineData ("LEVEL2", true)]
	public void BrakeHelpGoesAfterSevenSecondsOnLevelOne (string level, bool stays)
	{
		Level (level);
		Host.Run (6.9f);
		Assert.NotNull (Find ("BrakeHelp"));
		// On LEVEL1 BrakeHelp is still there at 6.9 s and gone by 8.3 s; on other levels it stays.
		Host.Run (1.4f);
		Assert.Equal (stays, Find ("BrakeHelp") != null);
	}

	static Touch T (float x, float y, TouchPhase phase)
	{
		return new Touch { position = new Vector2 (x, y), phase = phase };
	}

	static GUITexture[] Controls ()
	{
		// The returned order (pedal, stop, gear) is the button index that
		// Multitouch1ButtonsSetFlagsWhileHeld uses.
		GUITexture[] b = { Host.Texture ("pedal", 0.5f, 0.1f, 0, 0), Host.Texture ("stop", 0.6f, 0.1f, 0, 0), Host.Texture ("gear", 0.7f, 0.1f, 0, 0) };
		multitouch1 m = new GameObject ("m1").AddComponent<multitouch1> ();
		m.GDrivee = b [0];
		m.Gbrake = b [1];
		m.Ggear = b [2];
		// Steering presses are measured from this object's screen point (640, 400).
		Make ("steer", new Vector3 (640, 400, 0)).AddComponent<steering> ();
		Program.BuildCamera ();
		string[] n = { "Drive", "brake", "Gear" };
		for (int i = 0; i < 3; i++)
			Make (n [i], new Vector3 (1000 + 100 * i, 100, 10)).AddComponent<BoxCollider> ();
		GUITexture wheel = Host.Texture ("wheel", 0, 0, 0, 0);
		wheel.pixelInset = new Rect (0, 400, 200, 500);
		wheel.gameObject.AddComponent<multi> ().texture = new Texture2D { name = "wheeltex" };
		// Both wheel angles are static, so they are zeroed before each use.
		multi.angle = steering.angle = 0;
		Host.Frame ();
		return b;
	}

	[Fact]
	public void ControlsSetFlagsAndTurnTheWheels ()
	{
		Hold (Controls () [2]);
		Host.Frame ();
		Assert.True (multitouch1.gearG);
		// The press starts 40 px right of the steering centre, and dragging to 100 px below it is
		// expected to give 90.
		Host.Press (680, 400);
		Host.Frame ();
		Host.Pointer (640, 300);
		Host.Frame ();
		Assert.Equal (90, steering.angle, 3);
		Host.Release ();
		Host.Frame ();
		// One frame after release the wheel is at 0.1, not yet back to 0.
		Assert.Equal (0.1f, steering.angle);
		// Assert.Single passes only if "wheeltex" appears exactly once in Host.drawn.
		Assert.Single (Host.drawn, "wheeltex");
		Vector3 d = Find ("Drive").transform.position;
		// The first finger holds Drive while the second starts inside the wheel's inset and then
		// moves, so the wheel must turn with another finger down.
		Host.Touches (T (d.x, d.y, TouchPhase.Stationary), T (100, 800, TouchPhase.Began));
		Host.Frame ();
		Host.Touches (T (d.x, d.y, TouchPhase.Stationary), T (0, 700, TouchPhase.Moved));
		Host.Frame ();
		Assert.Equal (90, multi.angle, 3);
		Assert.Single (Host.drawn, "wheeltex");
	}

	[Theory]
	[InlineData (0, 1, true, false, false)]
	[InlineData (1, 1, false, true, false)]
	[InlineData (2, 2, false, false, true)]
	public void Multitouch1ButtonsSetFlagsWhileHeld (int button, int frames, bool acc, bool brake, bool gear)
	{
		Hold (Controls () [button]);
		// The gear button is held twice as long as the others before its flag is read.
		Host.Run (0.02f * frames);
		Assert.Equal (new[] { acc, brake, gear }, new[] { multitouch1.accelG, multitouch1.deAccelG, multitouch1.gearG });
	}

	[Theory]
	[InlineData ("Drive", true, false, false)]
	[InlineData ("brake", false, true, false)]
	[InlineData ("Gear", false, false, true)]
	public void MultiSetsFlagOfTouchedButton (string name, bool acc, bool brake, bool rev)
	{
		Controls ();
		Vector3 p = Find (name).transform.position;
		Host.Touches (T (p.x, p.y, TouchPhase.Began));
		Host.Frame ();
		Assert.Equal (new[] { acc, brake, rev }, new[] { multi.isacc, multi.isbrak, multi.isrev });
	}

	[Theory]
	[InlineData (true)]
	[InlineData (false)]
	public void WheelSitsOnSuspensionAndTurnsByRpm (bool ground)
	{
		WheelCollider c = Make ("collider", Vector3.up).AddComponent<WheelCollider> ();
		c.suspensionDistance = 0.3f;
		c.rpm = 75;
		if (ground)
			Make ("ground", new Vector3 (0, -0.1f, 0)).AddComponent<BoxCollider> ();
		wheelalign w = new GameObject ("wheel").AddComponent<wheelalign> ();
		w.corresponding = c;
		Host.Run (0.2f);
		// With ground in reach the wheel rests at 0.9. Without it, the wheel hangs the full 0.3
		// below the collider, at 0.7.
		Assert.Equal (ground ? 0.9f : 0.7f, w.transform.position.y, 3);
		// At 75 rpm, 0.2 s is a quarter turn, 90°, so the wheel's forward axis ends pointing
		// straight down.
		Assert.Equal (-1, w.transform.forward.y, 3);
	}

	static carscene3 Car ()
	{
		carscene3.levelcompletecheck = 1;
		GameObject g = Make ("car", new Vector3 (3, 1, 0));
		g.AddComponent<Rigidbody> ();
		carscene3 c = g.AddComponent<carscene3> ();
		c.frontleft = g.AddComponent<WheelCollider> ();
		c.frontright = g.AddComponent<WheelCollider> ();
		c.gearratio = new float[] { 3, 2, 1, 1, 1, 1 };
		c.gtext = new GameObject ("text").AddComponent<GUIText> ();
		return c;
	}

	static void Enter (carscene3 car, string name)
	{
		car.SendMessage ("OnTriggerEnter", Make (name, new Vector3 (3, 1, 0)).AddComponent<BoxCollider> ());
	}

	[Fact]
	public void CheckpointCarRetriesAtCheckpointAndFinishes ()
	{
		carscene3 car = Car ();
		Host.Axis ("Vertical", 1);
		Host.Axis ("Horizontal", 1);
		Host.Frame ();
		// Full Vertical input gives -200 torque, and full Horizontal gives 15° of steer; tiltx 10
		// then adds 10, for 25.
		Assert.Equal (-200, car.frontleft.motorTorque);
		Assert.Equal (15, car.frontleft.steerAngle);
		car.tiltx = 10;
		Host.Frame ();
		Assert.Equal (25, car.frontleft.steerAngle);
		Enter (car, "checkpoint");
		// After the checkpoint the car falls to y -7. The tap at (700, 550) must put it back where
		// the checkpoint trigger was made, (3, 1, 0).
		car.transform.position = new Vector3 (8, -7, 0);
		Host.Frame ();
		Host.Tap (700, 550);
		Assert.Equal (new Vector3 (3, 1, 0), car.transform.position);
		Host.Run (60);
		Enter (car, "finish");
		Host.Frame ();
		// After 60 s the finish trigger shows the elapsed time, and the same tap position then
		// loads LEVEL2.
		Assert.Equal ("Level completed : 60", car.gtext.text);
		Host.Tap (700, 550);
		Assert.Equal ("LEVEL2", Application.loadedLevelName);
	}

	[Theory]
	[InlineData (true, 700, 600, "")]
	[InlineData (false, 1090, 760, "")]
	[InlineData (false, 700, 760, "LEVELSELECTION")]
	[InlineData (false, 380, 760, "START")]
	public void CheckpointCarButtons (bool fall, float x, float y, string loaded)
	{
		carscene3 car = Car ();
		car.transform.position = new Vector3 (3, fall ? -7 : 1, 0);
		Host.Frame ();
		Host.Tap (x, y);
		Assert.Equal (loaded, Application.loadedLevelName);
		// With no checkpoint entered, both reset buttons put the car at (-11, 0.52, 0) and load
		// nothing.
		if (loaded == "")
			Assert.Equal (new Vector3 (-11, 0.52f, 0), car.transform.position);
	}
}
