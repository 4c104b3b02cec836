using UnityEngine;

/// <summary>
/// Lives from the first scene on; the menu, level-fail and level-complete pages call runActions,
/// which shows an interstitial unless No Ads has been bought.
/// </summary>
public class gameConfigs : MonoBehaviour {

	public static gameConfigs mee;
	public static string MENU_page = "menu";
	public static string LEVELFAIL_page = "levelfail";
	public static string LEVELCOMPLETE_page = "levelcomplete";
	public static string NoAdsDone = gameEnum.NoAds;

	void Awake () {
		mee = this;
		DontDestroyOnLoad (gameObject);
	}

	public void runActions (string page) {
		if (PlayerPrefs.GetString (NoAdsDone) != "true") {
			AdNetwork.showInterstitial (page);
		}
	}
}
