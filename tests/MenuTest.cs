/*
 * Tests for the menu, settings, loading and window scripts. Build adds 100 by 100 textures under
 * the given names. Each test then adds the script under test, runs Host time or taps, and checks
 * texture positions or insets, saved PlayerPrefs, opened links, the loaded level or the screen
 * size. AnsweredUnpaid checks Host.log for the failure message a purchase logs when it is not
 * paid.
 */
using UnityEngine;
using Xunit;

public class MenuTest : HostTest
{
	public static void Build (string names, float x = -1)
	{
		// Names are split on whitespace, and all of them get the same x.
		foreach (string n in names.Split ())
			Host.Texture (n, x, -1, 100, 100);
	}

	public static bool AnsweredUnpaid (string sku)
	{
		// True only if Host.log holds this exact message for the sku with response 1.
		return Host.log.Contains ("purchaseFailedEvent: unpaid: the purchase of " + sku + " was not paid, response: 1");
	}

	static GUITexture T (string name) { return Find (name).guiTexture; }

	[Fact]
	public void MenuButtonsAndPageAdRun ()
	{
		Program.BuildMenu ();
		// After 3 s the menu page ad has been shown once, and the rateUs and NoAds buttons must
		// have moved onto the screen.
		Host.Run (3);
		Assert.Equal (new[] { "menu" }, AdNetwork.shown);
		foreach (string onScreen in new[] { "rateUs", "NoAds" })
			Assert.True (new Rect (0, 0, Screen.width, Screen.height).Contains (T (onScreen).GetScreenRect ().center));
		Host.Tap (T ("rateUs"));
		Assert.Equal ("https://play.google.com/store/apps/details?id=com.example.hillclimbdriving3d&hl=en", Host.openedURL);
		Host.Tap (T ("NoAds"));
		Assert.True (AnsweredUnpaid ("noads"));
		// The NoAds purchase ended unpaid, so no NoAds value is saved.
		Assert.Equal ("", PlayerPrefs.GetString (gameEnum.NoAds));
		Host.Tap (T ("moregames"));
		Assert.Equal ("http://games.example/mg/indexunity.php", Host.openedURL);
		Host.Tap (T ("storebtn"));
		Assert.Equal ("Store", Application.loadedLevelName);
	}

	[Fact]
	public void MenuErasesSavedDataOnFirstLoadOfARunOnly ()
	{
		// prefsCleared is static, so it is reset here to stand for the first menu load of a run.
		menu.prefsCleared = false;
		PlayerPrefs.SetInt (gameEnum.LevelsUnlocked, 5);
		Program.BuildMenu ();
		Assert.False (PlayerPrefs.HasKey (gameEnum.LevelsUnlocked));
		// For the second load, after a level change, the saved value must survive.
		PlayerPrefs.SetInt (gameEnum.LevelsUnlocked, 5);
		Application.LoadLevel ("menu");
		Host.Frame ();
		Program.BuildMenu ();
		Assert.Equal (5, PlayerPrefs.GetInt (gameEnum.LevelsUnlocked));
	}

	[Fact]
	public void SettingsBringsInResetsAndGoesHome ()
	{
		Build ("settingsBG production Mgames settingsTitle timuzlogo stuntmania G+ web mute copyright reset FB twitter", 0);
		Build ("home", 0.5f);
		new GameObject ("settings").AddComponent<settings> ();
		PlayerPrefs.SetInt (gameEnum.LevelsUnlocked, 5);
		Host.Run (4.2f);
		// After 4.2 s the background has a 1280 by 800 inset at the origin, and twitter has
		// reached y 0.47.
		Assert.Equal (new Rect (0, 0, 1280, 800), T ("settingsBG").pixelInset);
		Assert.Equal (0.47, T ("twitter").transform.position.y, 4);
		Host.Tap (T ("reset"));
		Assert.False (PlayerPrefs.HasKey (gameEnum.LevelsUnlocked));
		Host.Tap (T ("home"));
		Assert.Equal ("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void SettingsNewBringsInAndGoesHome ()
	{
		new GameObject ("ButtonclickSound").AddComponent<AudioSource> ();
		Build ("MainBG BG timuzlogo title mute home fb selnedex promocode gplus");
		new GameObject ("settingsnew").AddComponent<settingsnew> ();
		Host.Run (2);
		// After 2 s gplus has a 98 by 91 inset and title sits at (0.22, 0.72).
		Assert.Equal (new Rect (0, 0, 98, 91), T ("gplus").pixelInset);
		Assert.Equal (new Vector3 (0.22f, 0.72f, 0), T ("title").transform.position);
		Host.Tap (T ("home"));
		Assert.Equal ("menu", Application.loadedLevelName);
	}

	[Fact]
	public void MenuPageSizesMenuFromItsDesign ()
	{
		Host.Reset (1920, 1080);
		GUITexture m = Host.Texture ("menu", 0.5f, 0.5f, 640, 240);
		new GameObject ("page").AddComponent<MenuPage> ().menu = m.gameObject;
		Host.Frame ();
		// On the 1920 by 1080 screen the 640 by 240 design is scaled by 1.5 to 960 by 360. It is
		// then centred by offsets of minus half its size, -480 and -180.
		Assert.Equal (new Rect (-480, -180, 960, 360), m.pixelInset);
	}

	[Theory]
	[InlineData (false, "1280x800")]
	[InlineData (true, "640x480")]
	public void FullScreenButtonSwitchesBetweenKeptWindowAndDisplay (bool full, string window)
	{
		Host.Display (1920, 1080, 60);
		Screen.fullScreen = full;
		new GameObject ("fs").AddComponent<JSwitchFS> ();
		Host.Frame ();
		for (int i = 0; i < 2; i++) {
			// The button is 30 px from the left and 28 px below the top, and each tap toggles full
			// screen. Going full takes the display's 1920 by 1080; leaving it gives the starting
			// 1280 by 800 window, or 640 by 480 when the game started full screen.
			Host.Tap (30, Screen.height - 28);
			full = !full;
			Assert.Equal (full, Screen.fullScreen);
			Assert.Equal (full ? "1920x1080" : window, Screen.width + "x" + Screen.height);
		}
	}

	[Fact]
	public void LoadingLoadsTheChosenLevelASecondAfterItIsReady ()
	{
		Loading.levelName = "LEVEL4";
		Build ("MainBG");
		new GameObject ("Loading").AddComponent<Loading> ().gameObject.AddComponent<LoadingScript> ();
		// Nothing is loaded yet at 0.9 s; by 1.1 s LEVEL4 is loaded.
		Host.Run (0.9f);
		Assert.Equal ("", Application.loadedLevelName);
		Host.Run (0.2f);
		Assert.Equal ("LEVEL4", Application.loadedLevelName);
	}

	[Fact]
	public void LoadRotaterTurnsAndAddsADotEveryHalfSecond ()
	{
		GameObject w = new GameObject ("wheel");
		// The object stays inactive while its fields are set, so the script starts only once bg
		// and loadingTxt are in place.
		w.SetActive (false);
		loadRotater r = w.AddComponent<loadRotater> ();
		r.bg = new GameObject ("bg");
		r.loadingTxt = new GameObject ("text").AddComponent<TextMesh> ();
		w.SetActive (true);
		Host.Run (0.2f);
		// 0.2 s of turning leaves z at 330, which is 30° in the negative direction.
		Assert.Equal (330, w.transform.eulerAngles.z, 2);
		// This offset puts the later checks between half-second marks. The text then cycles
		// "Loading..", "Loading...", "Loading.".
		Host.Run (0.55f);
		foreach (string s in new[] { "Loading..", "Loading...", "Loading." }) {
			Host.Run (0.5f);
			Assert.Equal (s, r.loadingTxt.text);
		}
	}
}
