/*
 * Tests world selection, the sliding truck row (SelectCar) and truck locks with the unlock-all
 * dialog (selectedBikeData). The world tests build the page with a given LevelsUnlocked count and
 * check which lock textures were removed and which taps load a scene. The row tests tap screen
 * points or 3D arrow colliders and, after each slide settles, read the x position of the Bikes
 * object. The truck tests place seven colliders at x = 100 × n and check lock removal, loading of
 * the chosen level and the dialog's purchase answer.
 */
using UnityEngine;
using Xunit;

public class SelectionTest : HostTest
{
	/// <summary>
	/// The row object SelectCar slides; Step reads its x.
	/// </summary>
	GameObject bikes;

	static GUITexture T (string name) { return Find (name).guiTexture; }

	static void Cam ()
	{
		Program.BuildCamera ();
		new GameObject ("ButtonclickSound").AddComponent<AudioSource> ();
	}

	void BuildWorlds (int unlocked)
	{
		PlayerPrefs.SetInt (gameEnum.LevelsUnlocked, unlocked);
		MenuTest.Build ("BG completetext title facebook innerbox lvltext leveltext lBorad google Achievements lock2 lock3");
		MenuTest.Build ("home world1", 0);
		MenuTest.Build ("mgames world3", 0.34f);
		MenuTest.Build ("world2", 0.67f);
		new GameObject ("w").AddComponent<worldselection> ();
		Host.Run (2);
	}

	[Fact]
	public void WorldSelectionOpensWorld1HomeAndMoreGamesOncePerPress ()
	{
		BuildWorlds (0);
		// The more-games button is held for 0.1 s and released, twice. Two OpenURL log entries
		// prove it opens once per press rather than once per held frame.
		Vector2 p = T ("mgames").GetScreenRect ().center;
		for (int i = 0; i < 2; i++) {
			Host.Press (p.x, p.y);
			Host.Run (0.1f);
			Host.Release ();
			Host.Frame ();
		}
		Assert.Equal (2, Host.log.FindAll (l => l == "OpenURL http://games.example/mg/indexunity.php").Count);
		Host.Tap (T ("world1"));
		Assert.Equal ("world1", Application.loadedLevelName);
		// Loading world1 left the page, so it is rebuilt before testing home.
		BuildWorlds (0);
		Host.Tap (T ("home"));
		Assert.Equal ("menu", Application.loadedLevelName);
	}

	[Theory]
	[InlineData (2, 5, false)]
	[InlineData (2, 6, true)]
	[InlineData (3, 10, false)]
	[InlineData (3, 11, true)]
	public void WorldOpensAndDropsItsLockAtItsCount (int world, int unlocked, bool open)
	{
		BuildWorlds (unlocked);
		Assert.Equal (open, !Find ("lock" + world));
		Host.Tap (T ("world" + world));
		Assert.Equal (open ? "world" + world : "", Application.loadedLevelName);
	}

	void BuildRow ()
	{
		// Reset so a count from an earlier test does not shift the row's starting position.
		SelectCar.clickCount = 0;
		Cam ();
		Program.BuildInApps ();
		MenuTest.Build ("basecircle title");
		Host.Texture ("mgames", 0.3f, 0.05f, 100, 100);
		MenuTest.Build ("home UnlockAllTrucks", 0.5f);
		foreach (string n in new[] { "nxt", "prev" }) {
			GameObject a = new GameObject (n);
			// The next arrow collider is at x 600 and the previous arrow at x 800; the arrow test
			// taps those points.
			a.transform.position = new Vector3 (n == "nxt" ? 600 : 800, 400, 3);
			a.AddComponent<BoxCollider> ().size = new Vector3 (50, 50, 1);
		}
		bikes = new GameObject ("Bikes");
		new GameObject ("row").AddComponent<SelectCar> ().Bikes = bikes;
		Host.Run (1);
	}

	void Step (float x, float y, float want)
	{
		// Waits 0.6 s for the slide to finish, then compares x to three decimal places.
		Host.Tap (x, y);
		Host.Run (0.6f);
		Assert.Equal (want, bikes.transform.position.x, 3);
	}

	[Fact]
	public void TruckRowSlidesStopsAtLastTruckAndHasHomeAndUnlockAll ()
	{
		BuildRow ();
		// Seven taps on the right side move −30 each until −180 at the sixth. The seventh expects
		// −180 again, because the row stops at the last truck.
		for (int i = 1; i <= 7; i++)
			Step (1180, 325, -30 * (i < 6 ? i : 6));
		// The left side walks back from −150 to 0.
		for (int i = 5; i >= 0; i--)
			Step (100, 325, -30 * i);
		Host.Tap (T ("UnlockAllTrucks"));
		Host.Frame ();
		Assert.True (MenuTest.AnsweredUnpaid ("alltrucks"));
		Host.Tap (T ("mgames"));
		Assert.Equal ("http://games.example/mg/indexunity.php", Host.openedURL);
		Host.Tap (T ("home"));
		Assert.Equal ("menu", Application.loadedLevelName);
	}

	[Fact]
	public void TruckRow3DArrowsStepOneTruckEachWay ()
	{
		BuildRow ();
		Step (600, 400, -30);
		Step (600, 400, -60);
		Step (800, 400, -30);
		// A previous tap at 0 stays at 0.
		Step (800, 400, 0);
		Step (800, 400, 0);
		Step (600, 400, -30);
	}

	void BuildTrucks (int unlocked, int pages = 0)
	{
		// Each truck n gets a collider at x = 100n and two lock textures, "truck{n}lock" and
		// "L{n}". The level name LEVEL4 is what a tap on an open truck should load.
		PlayerPrefs.SetInt (gameEnum.LevelsUnlocked, unlocked);
		selectlevel.upgrad_page_cnt = pages;
		selectedBikeData.cameFromLevelCompeter = false;
		selectlevel.kklevelname = "LEVEL4";
		Cam ();
		new GameObject ("basecircle");
		for (int n = 1; n <= 7; n++) {
			GameObject t = new GameObject ("truck" + n);
			t.transform.position = new Vector3 (100 * n, 400, 5);
			t.AddComponent<BoxCollider> ().size = new Vector3 (50, 50, 1);
			MenuTest.Build ("truck" + n + "lock L" + n);
		}
		new GameObject ("bikes").AddComponent<selectedBikeData> ();
		Host.Frame ();
	}

	[Fact]
	public void TruckOneTapLoadsTheChosenLevel ()
	{
		BuildTrucks (0);
		Host.Tap (100, 400);
		Assert.Equal ("LEVEL4", Loading.levelName);
		Assert.Equal ("Loading", Application.loadedLevelName);
	}

	[Theory]
	[InlineData (2, 2, false)]
	[InlineData (2, 3, true)]
	[InlineData (3, 3, false)]
	[InlineData (3, 4, true)]
	[InlineData (4, 5, false)]
	[InlineData (4, 6, true)]
	[InlineData (5, 7, false)]
	[InlineData (5, 8, true)]
	[InlineData (6, 8, false)]
	[InlineData (6, 9, true)]
	[InlineData (7, 9, false)]
	[InlineData (7, 10, true)]
	public void TruckUnlocksAtItsCount (int truck, int unlocked, bool open)
	{
		// Cleared so that tapping a locked truck is seen as an empty name.
		Loading.levelName = "";
		BuildTrucks (unlocked);
		Assert.Equal (open, !Find ("truck" + truck + "lock") && !Find ("L" + truck));
		selectedBikeData.mee.checkBikesLockStatus ();
		Host.Tap (100 * truck, 400);
		Assert.Equal (open ? "LEVEL4" : "", Loading.levelName);
		Assert.Equal (open ? "Loading" : "", Application.loadedLevelName);
	}

	[Theory]
	[InlineData (2, 0, false)]
	[InlineData (3, 0, true)]
	[InlineData (3, 3, false)]
	public void UnlockAllDialogOpensOnThirdPageWithAllTrucksLocked (int pages, int unlocked, bool opens)
	{
		BuildTrucks (unlocked, pages);
		Assert.Equal (opens ? 1 : 0, MobileNativeDialog.opened.Count);
	}

	[Fact]
	public void UnlockAllDialogYesBuysAllTrucksNoDoesNothing ()
	{
		Program.BuildInApps ();
		BuildTrucks (0, 3);
		MobileNativeDialog.opened [0].answer (MNDialogResult.NO);
		Host.Frame ();
		// Answering NO leaves alltrucks unanswered.
		Assert.False (MenuTest.AnsweredUnpaid ("alltrucks"));
		selectlevel.upgrad_page_cnt = 3;
		Host.Frame ();
		MobileNativeDialog.opened [0].answer (MNDialogResult.YES);
		Host.Frame ();
		Assert.True (MenuTest.AnsweredUnpaid ("alltrucks"));
	}
}
