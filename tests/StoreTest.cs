/*
 * Tests the in-app store screen: the home and more-games buttons, and three lock textures that
 * start purchases. A SKU marked paid is granted when its lock is tapped, and an owned one is
 * granted from the opening query. Granted() sums up the saved prefs, and Hidden() lists which
 * locks the next store opening deactivates.
 */
using UnityEngine;
using Xunit;

public class StoreTest : HostTest
{
	GUITexture[] BuildStore ()
	{
		new GameObject ("ButtonclickSound").AddComponent<AudioSource> ();
		foreach (string name in new string[] { "MainBG", "storetitle", "BG", "trucks", "levels", "Noads" })
			Host.Texture (name, 0, 0, 100, 100);
		// Order matters: 0 is home, 1 is more games, and 2 to 4 are lock1, lock2 and lock3, which
		// Hidden and the theory index.
		GUITexture[] t = {
			Host.Texture ("home", 0.09f, 0.03f, 100, 100), Host.Texture ("moregames", 0.63f, 0.03f, 100, 100),
			Host.Texture ("lock1", 0.445f, 0.25f, 100, 100), Host.Texture ("lock2", 0.145f, 0.25f, 100, 100),
			Host.Texture ("lock3", 0.735f, 0.25f, 100, 100)
		};
		Program.BuildInApps ();
		new GameObject ("Store").AddComponent<Store> ();
		Host.Run (2);
		return t;
	}

	static string Granted ()
	{
		// For example, "noads trucks 15" when everything is granted, or "0" when nothing is.
		string s = PlayerPrefs.GetString (gameEnum.NoAds) == "true" ? "noads " : "";
		bool trucks = true;
		// Only trucks 2 to 7 are checked, and all must be "true".
		for (int n = 2; n <= 7; n++)
			trucks &= PlayerPrefs.GetString ("Truck" + n + "UnLocked") == "true";
		return s + (trucks ? "trucks " : "") + PlayerPrefs.GetInt (gameEnum.LevelsUnlocked);
	}

	static int Logged (string start)
	{
		return Host.log.FindAll (l => l.StartsWith (start)).Count;
	}

	static string Hidden (GUITexture[] t)
	{
		string s = "";
		for (int i = 2; i < 5; i++)
			s += t [i].gameObject.activeInHierarchy ? "" : t [i].name + " ";
		return s.Trim ();
	}

	[Fact]
	public void HomeLoadsMenuAndMoreGamesOpensPage ()
	{
		GUITexture[] t = BuildStore ();
		Host.Tap (t [1]);
		Assert.Equal ("http://games.example/mg/indexunity.php", Host.openedURL);
		Host.Tap (t [0]);
		Assert.Equal ("menu", Application.loadedLevelName);
	}

	[Fact]
	public void UnpaidTapGrantsNothingAndQueriesAgain ()
	{
		GUITexture[] t = BuildStore ();
		// The unpaid tap on lock2 grants nothing. It adds a second inventory query to the one made
		// when the store opened.
		Assert.Equal (new[] { "noads", "alltrucks", "alltrucksandlevels" }, OBMENOInAppManager.storeProducts.ConvertAll (s => s.productId));
		Assert.Contains ("InApp billingSupportedEvent", Host.log);
		Host.Tap (t [3]);
		Host.Frame ();
		Assert.Equal ("0", Granted ());
		Assert.Equal (2, Logged ("queryInventorySucceededEvent"));
	}

	[Theory]
	[InlineData (3, "noads", "noads 0", "lock2")]
	[InlineData (2, "alltrucks", "trucks 0", "lock1")]
	[InlineData (4, "alltrucksandlevels", "trucks 15", "lock1 lock3")]
	public void PaidLockGrantsItsSkuAndHidesWhenStoreOpensAgain (int lockIndex, string sku, string granted, string hidden)
	{
		GoogleIAB.markPaid (sku);
		Host.Tap (BuildStore () [lockIndex]);
		Host.Frame ();
		Assert.Equal (granted, Granted ());
		Application.LoadLevel ("Store");
		Host.Frame ();
		GUITexture[] t = BuildStore ();
		Assert.Equal (hidden, Hidden (t));
		// Paying again and tapping the now-hidden lock still leaves only one purchase logged.
		GoogleIAB.markPaid (sku);
		Host.Tap (t [lockIndex]);
		Host.Frame ();
		Assert.Equal (1, Logged ("InApp purchased Item"));
	}

	[Fact]
	public void OwnedPurchaseFoundByQueryIsGranted ()
	{
		GoogleIAB.markOwned ("alltrucks");
		BuildStore ();
		Assert.Equal ("trucks 0", Granted ());
	}

	[Fact]
	public void NoAdsBoughtInStoreStopsTheMenuAd ()
	{
		Host.Level ("menu");
		Program.BuildMenu ();
		Host.Run (3);
		Host.Tap (GameObject.Find ("storebtn").guiTexture);
		GoogleIAB.markPaid ("noads");
		Host.Tap (BuildStore () [3]);
		Host.Frame ();
		Host.Tap (GameObject.Find ("home").guiTexture);
		Program.BuildMenu ();
		Host.Run (3);
		// Only the first menu visit shows an ad; after noads is bought, the second visit shows
		// none.
		Assert.Equal (new[] { "menu" }, AdNetwork.shown);
	}
}
