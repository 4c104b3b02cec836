/*
 * Key strings for PlayerPrefs, shared as static fields: selectlevel reads LevelsUnlocked as an
 * int, and gameConfigs reads NoAds as a string that must equal "true".
 */
using UnityEngine;

/// <summary>
/// PlayerPrefs keys of the saved game data.
/// </summary>
public class gameEnum {

	public static string Truck2UnLocked = "Truck2UnLocked";
	public static string Truck3UnLocked = "Truck3UnLocked";
	public static string Truck4UnLocked = "Truck4UnLocked";
	public static string Truck5UnLocked = "Truck5UnLocked";
	public static string Truck6UnLocked = "Truck6UnLocked";
	public static string Truck7UnLocked = "Truck7UnLocked";
	public static string LevelsUnlocked = "LevelsUnlocked";
	public static string Score = "Score";
	public static string NoAds = "NoAds";
}
