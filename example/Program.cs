// The start, in the host's part: builds the main menu's objects as menu.cs finds them, with the
// in-app purchase and page-ad objects the menu calls, runs the frames of its intro, taps Start and
// prints the level that loads.
using System;
using UnityEngine;

public static class Program
{
	public static void BuildMenu ()
	{
		BuildCamera ();
		new GameObject ("ButtonclickSound").AddComponent<AudioSource> ();
		Host.Texture ("menu_bg", 0, 0, 1280, 800);
		foreach (string name in new string[] { "menu_hillclimb", "newStart", "SettingsBtn", "storebtn", "Google", "moregames" })
			Host.Texture (name, -1, -1, 256, 80);
		// menu.cs slides Rate Us and No Ads in y only, so they are built across the screen.
		Host.Texture ("rateUs", 0.3f, -1, 256, 80);
		Host.Texture ("NoAds", 0.5f, -1, 256, 80);
		BuildInApps ();
		new GameObject ("gameConfigs").AddComponent<gameConfigs> ();
		new GameObject ("menu").AddComponent<menu> ();
	}

	/// <summary>
	/// The main camera, tagged as Camera.main finds it.
	/// </summary>
	public static Camera BuildCamera ()
	{
		GameObject camera = new GameObject ("Main Camera");
		camera.tag = "MainCamera";
		return camera.AddComponent<Camera> ();
	}

	/// <summary>
	/// The in-app purchase objects: the billing key and the SKUs, and the manager of billing's answers.
	/// </summary>
	public static void BuildInApps ()
	{
		GameObject inApps = new GameObject ("InApps");
		OBMENOInApps skus = inApps.AddComponent<OBMENOInApps> ();
		skus.key = "host-public-key";
		skus.allSkus = new string[] { "noads", "alltrucks", "alltrucksandlevels" };
		inApps.AddComponent<OBMENOInAppManager> ();
	}

	public static void Main ()
	{
		Host.Reset ();
		Host.Level ("menu");
		BuildMenu ();
		Host.Run (3);
		Console.WriteLine ("menu: interstitials shown: " + string.Join (", ", AdNetwork.shown));
		Host.Tap (GameObject.Find ("newStart").guiTexture);
		Console.WriteLine ("menu: Start loads \"" + Application.loadedLevelName + "\"");
	}
}
