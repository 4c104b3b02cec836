/*
 * Tests the three end-of-level screens (Levelcomplete, gameWin, levelfail). Each test sets the
 * static level state and textures through Build, then advances the host clock so the screen can
 * lay itself out. After that it taps buttons and checks the loaded scene, saved prefs, opened URL,
 * drawn labels and which medal textures moved on screen. The expected score is twice the time
 * grade added to any prior Score.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ResultsTest : HostTest
{
	/// <summary>
	/// Expected URLs for the share or rate OK button and for the more-games button.
	/// </summary>
	const string store = "https://play.google.com/store/apps/details?id=com.example.app&hl=en", more = "http://games.example/mg/indexunity.php";

	static void Build (Type screen, int level, float secs)
	{
		// The elapsed seconds set the grade checked in TimeGradesMedalAndScore: under 30 gives
		// 500, 30 up to just under 120 gives 200, and 120 or more gives 100.
		JControlledCar.currentlevel = selectlevel.kkcurrentlevel = level;
		JControlledCar.timeseconds = secs;
		// Reset so a count left by an earlier test does not change whether the rate prompt shows.
		Levelcomplete.RateMeCount = 0;
		new GameObject ("ButtonclickSound").AddComponent<AudioSource> ();
		new GameObject ("gameConfigs").AddComponent<gameConfigs> ();
		// Only the textures each screen's tests tap or inspect are built for it.
		string names = screen == typeof (levelfail) ? "replay" : screen == typeof (gameWin) ? "retry rateUs google 1star 2star 3star" : "nextlevel share RateMeText OkBtn CloseBtn medalbronze medalsilver medalgold";
		int i = 0;
		// Each texture starts at -1 on its second coordinate, so a later position.y > 0 check only
		// passes for textures the screen has moved into view. Each also sits 0.07 further along
		// its first coordinate; for example, the sixth name (i = 5) is at 0.35.
		foreach (string n in ("MainBG BG title home mgames " + names).Split (' '))
			Host.Texture (n, 0.07f * i++, -1, 64, 64);
		// The screen component is added last, after the statics and textures it is tested against
		// are in place.
		new GameObject ("screen").AddComponent (screen);
	}

	static void Tap (string button) { Host.Tap (Find (button).guiTexture); }

	/// <summary>
	/// Drops the first three drawn strings and trims spaces and colons, which leaves the three
	/// score values the tests compare.
	/// </summary>
	static string[] Labels () { return Host.drawn.Select (s => s.Trim (' ', ':')).Skip (3).ToArray (); }

	[Fact]
	public void LevelCompleteSavesScoreUnlocksAndNextOpensNextLevel ()
	{
		// With RateMeShow set, labels are drawn at once. RatePromptShowsUntilOkOrClose leaves it
		// unset and sees nothing drawn until the prompt is answered.
		PlayerPrefs.SetInt ("RateMeShow", 1);
		PlayerPrefs.SetInt (gameEnum.Score, 100);
		PlayerPrefs.SetInt (gameEnum.LevelsUnlocked, 2);
		// Level 4 in 20 s grades 500, so Score becomes 100 + 2 × 500 = 1100 and LevelsUnlocked
		// rises from 2 to 5.
		Build (typeof (Levelcomplete), 4, 20);
		Host.Run (3);
		Assert.Equal (new[] { "500", "500", "1100" }, Labels ());
		Assert.Equal (5, PlayerPrefs.GetInt (gameEnum.LevelsUnlocked));
		Tap ("nextlevel");
		Assert.Equal ("TruckSelection", Application.loadedLevelName);
		// Next loads level 5's data: 4 goods and a 130 s limit.
		Assert.Equal (5, selectlevel.kkcurrentlevel);
		Assert.Equal ("LEVEL5", selectlevel.kklevelname);
		Assert.Equal ("LEVEL5", Loading.levelName);
		Assert.Equal (4, selectlevel.goodscount);
		Assert.Equal (130, selectlevel.kkmaxtime);
	}

	[Fact]
	public void NextOnLastLevelOpensLevelSelection ()
	{
		PlayerPrefs.SetInt ("RateMeShow", 1);
		// On level 15, next goes to level selection instead of truck selection.
		Build (typeof (Levelcomplete), 15, 20);
		Host.Run (3);
		Tap ("nextlevel");
		Assert.Equal ("levelselectionpage", Application.loadedLevelName);
	}

	[Theory]
	[InlineData ("OkBtn", store, false)]
	[InlineData ("CloseBtn", null, true)]
	public void RatePromptShowsUntilOkOrClose (string button, string url, bool again)
	{
		Build (typeof (Levelcomplete), 1, 20);
		Host.Run (5);
		// While the rate prompt is up, no score labels are drawn.
		Assert.Empty (Host.drawn);
		Tap (button);
		Host.Run (3);
		// OK opens the store page; Close opens nothing.
		Assert.Equal (url, Host.openedURL);
		Assert.Equal (new[] { "500", "500", "1000" }, Labels ());
		// The scene is reloaded and rebuilt to check whether the prompt returns. Only after Close
		// is OkBtn moved on screen again.
		Application.LoadLevel ("levelcomplete");
		Host.Frame ();
		Build (typeof (Levelcomplete), 1, 20);
		Host.Run (5);
		Assert.Equal (again, Find ("OkBtn").transform.position.y > 0);
	}

	[Fact]
	public void GameWinSavesScoreUnlocksAndRetryReloadsLevel ()
	{
		PlayerPrefs.SetInt (gameEnum.Score, 100);
		PlayerPrefs.SetInt (gameEnum.LevelsUnlocked, 2);
		// 60 s grades 200, so Score becomes 100 + 2 × 200 = 500.
		Build (typeof (gameWin), 4, 60);
		Host.Run (3);
		Assert.Equal (new[] { "200", "200", "500" }, Labels ());
		Assert.Equal (5, PlayerPrefs.GetInt (gameEnum.LevelsUnlocked));
		Tap ("rateUs");
		Assert.StartsWith ("market://", Host.openedURL);
		Host.openedURL = null;
		// A second rateUs tap opens no URL.
		Tap ("rateUs");
		Assert.Null (Host.openedURL);
		Tap ("retry");
		Assert.Equal ("Loading", Application.loadedLevelName);
		Assert.Equal ("LEVEL4", Loading.levelName, ignoreCase: true);
	}

	[Fact]
	public void LevelFailRetryRefillsLevelAndLoadsIt ()
	{
		// levelfail ignores the time, so 0 s is passed. Replay still refills level 5's goods and
		// time limit.
		Build (typeof (levelfail), 5, 0);
		Host.Run (2);
		Tap ("replay");
		Assert.Equal ("Loading", Application.loadedLevelName);
		Assert.Equal ("LEVEL5", Loading.levelName);
		Assert.Equal (4, selectlevel.goodscount);
		Assert.Equal (130, selectlevel.kkmaxtime);
	}

	[Theory]
	[InlineData (typeof (Levelcomplete), 29.9f, 500)]
	[InlineData (typeof (Levelcomplete), 30f, 200)]
	[InlineData (typeof (Levelcomplete), 119.9f, 200)]
	[InlineData (typeof (Levelcomplete), 120f, 100)]
	[InlineData (typeof (gameWin), 29.9f, 500)]
	[InlineData (typeof (gameWin), 30f, 200)]
	[InlineData (typeof (gameWin), 119.9f, 200)]
	[InlineData (typeof (gameWin), 120f, 100)]
	public void TimeGradesMedalAndScore (Type screen, float secs, int score)
	{
		PlayerPrefs.SetInt ("RateMeShow", 1);
		Build (screen, 1, secs);
		Host.Run (3);
		string[] medals = screen == typeof (gameWin) ? new[] { "1star", "2star", "3star" } : new[] { "medalbronze", "medalsilver", "medalgold" };
		// Indexing by score / 200 maps 100 to the first medal, 200 to the second and 500 to the
		// third. Only that one medal may be above y = 0.
		Assert.Equal (new[] { medals [score / 200] }, medals.Where (m => Find (m).transform.position.y > 0));
		// No prior Score is set here, so the saved total is twice the grade.
		Assert.Equal (2 * score, PlayerPrefs.GetInt (gameEnum.Score));
	}

	[Theory]
	[InlineData (typeof (Levelcomplete))]
	[InlineData (typeof (gameWin))]
	public void ReplayKeepsLaterLevelsUnlocked (Type screen)
	{
		// Replaying level 3 with 7 levels unlocked must not lower the count to 4.
		PlayerPrefs.SetInt (gameEnum.LevelsUnlocked, 7);
		Build (screen, 3, 20);
		Host.Frame ();
		Assert.Equal (7, PlayerPrefs.GetInt (gameEnum.LevelsUnlocked));
	}

	[Theory]
	[InlineData (typeof (Levelcomplete), "home", "menu", null)]
	[InlineData (typeof (Levelcomplete), "share", "", store)]
	[InlineData (typeof (Levelcomplete), "mgames", "", more)]
	[InlineData (typeof (gameWin), "home", "menu", null)]
	[InlineData (typeof (gameWin), "mgames", "", more)]
	[InlineData (typeof (levelfail), "home", "menu", null)]
	[InlineData (typeof (levelfail), "mgames", "", more)]
	public void ButtonOpensItsPage (Type screen, string button, string level, string url)
	{
		PlayerPrefs.SetInt ("RateMeShow", 1);
		Build (screen, 1, 20);
		Host.Run (3);
		Tap (button);
		// An empty scene name means the button loaded no scene.
		Assert.Equal (level, Application.loadedLevelName);
		Assert.Equal (url, Host.openedURL);
	}

	[Theory]
	[InlineData (typeof (levelfail), 1.5f, "levelfail")]
	[InlineData (typeof (Levelcomplete), 2f, "levelcomplete")]
	public void PageAdRunsAfterItsDelay (Type screen, float delay, string page)
	{
		Build (screen, 1, 20);
		// The clock stops 0.1 s short of the delay, when no ad should be shown. It then runs 0.2 s
		// more, by which time the page ad is recorded exactly once.
		Host.Run (delay - 0.1f);
		Assert.Empty (AdNetwork.shown);
		Host.Run (0.2f);
		Assert.Equal (new[] { page }, AdNetwork.shown);
	}
}
