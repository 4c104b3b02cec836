// Stand-in for the ad network's interstitial ads: each ad shown is logged and its page kept in
// AdNetwork.shown for the host to read.
using System.Collections.Generic;
using UnityEngine;

public static class AdNetwork
{
	public static List<string> shown = new List<string> ();

	public static void showInterstitial (string page)
	{
		Debug.Log ("AdNetwork: interstitial shown for page " + page);
		shown.Add (page);
	}

	internal static void reset ()
	{
		shown.Clear ();
	}
}
