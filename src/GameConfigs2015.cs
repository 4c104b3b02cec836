using UnityEngine;

/// <summary>
/// Opens the more-games page and shares the game's store link.
/// </summary>
public class GameConfigs2015 {

	public static void moreGames () {
		Application.OpenURL ("http://games.example/mg/indexunity.php");
	}

	public static void shareNew () {
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.app&hl=en");
	}
}
