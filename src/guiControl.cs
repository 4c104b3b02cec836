using UnityEngine;

/// <summary>
/// Shared form of the button sizing in MenuPage and JControlledCar: after buttoncalculations, an inset of
/// Screen.width / ydashval by Screen.width / zval keeps the texture's aspect ratio at any width.
/// </summary>
public class guiControl {

	public static float ydashval;
	public static float zval;

	public static void buttoncalculations (float buttonwidth, float buttonheight, float pageres, float minscreen) {
		float xval = buttonwidth / buttonheight;
		float xdashval = buttonwidth * minscreen / pageres;
		ydashval = minscreen / xdashval;
		zval = xval * ydashval;
	}
}
