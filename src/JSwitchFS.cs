/*
 * Toggles between fullscreen and windowed mode from an icon button. Start records the desktop
 * resolution for fullscreen and picks a window size. OnGUI swaps the icon and calls
 * Screen.SetResolution.
 */
using UnityEngine;

public class JSwitchFS : MonoBehaviour {

	public Texture2D toFS;
	public Texture2D toWin;

	int winx,winy;
	int fsx, fsy;
	int refresh;
	// Use this for initialization
	void Start () 
	{
		Resolution r = Screen.currentResolution;
		fsx = r.width;
		fsy = r.height;
		refresh = r.refreshRate;

		winx = Screen.width;
		winy = Screen.height;
		if(Screen.fullScreen)
		{
			// When starting fullscreen, the window size is shrunk from the screen size. Below 680
			// wide the width loses 8, otherwise it is 640. Below 520 high the height loses 40,
			// otherwise it is 480. For example, 1920x1080 becomes 640x480.
			winx = winx < 680 ? winx-8 : 640;
			winy = winy < 520 ? winy-8-32 : 480;
		}
	}

	void OnGUI()
	{
		if(GUI.Button(new Rect(16, 16, 34, 24), Screen.fullScreen ? toWin : toFS, GUIStyle.none))
		{
			if(Screen.fullScreen)
				Screen.SetResolution(winx, winy, false, refresh);
			else
				Screen.SetResolution(fsx, fsy, true, refresh);
		}
	}
}
