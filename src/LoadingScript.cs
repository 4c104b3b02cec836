using UnityEngine;

public class LoadingScript : MonoBehaviour {

	private GUITexture loadingtext;
	private GUITexture main_bg;
	// Use this for initialization
	void Start () {
		main_bg = GameObject.Find ("MainBG").guiTexture;
		// Stretches the background to the full screen in pixels.
		main_bg.pixelInset = new Rect (0, 0, Screen.width, Screen.height);

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
