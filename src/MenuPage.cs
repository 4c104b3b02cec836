using UnityEngine;

/// <summary>
/// Purpose:
///         * The menu GUITexture is resized so that it adapts to the display screen
/// </summary>
public class MenuPage : MonoBehaviour {
				
				public GameObject menu;
	
				private GUITexture[] menutextures;
				private GUITexture[] allscreens;
				
				private float xval ;
				private float xdashval;
				private float ydashval;
				private float zval;
	
	void Start () {
				
					menutextures = this.menu.transform.GetComponentsInChildren<GUITexture> ();
					allscreens = transform.GetComponentsInChildren<GUITexture> ();
					
					resolutionIndependent();
					
					
					
	}
	
	void Update () {
	
	}


	/// <summary>
	/// This method is to calculate size whether the screens are android or windows or blackberry every screen's textures are going to adjust with the device.
	/// 
	/// </summary>
	private void resolutionIndependent() {
		
		// Scales the menu as if it was authored for a 1280-wide screen, keeping its aspect ratio.
		// For a 640x240 inset: xval 2.667, xdashval 240, ydashval 2, zval 5.333. On a 1920 screen
		// that gives 960x360. The inset needs nonzero width and height.
		buttoncalculations (this.menu.gameObject.guiTexture.pixelInset.width, this.menu.gameObject.guiTexture.pixelInset.height, 1280, 480);
					// Negative half offsets center the menu on its transform position.
					this.menu.gameObject.guiTexture.pixelInset = new Rect (-(Screen.width / ydashval) / 2, -(Screen.width / zval) / 2, Screen.width / ydashval, Screen.width / zval);
		
	}
	
	
	private void xfun(float buttonwidth, float buttonheight) {
		
					xval = buttonwidth / buttonheight;
		
	}
	
	
	private void xdashfun(float buttonwidth, float pageres, float minscreen) {
		
					xdashval = buttonwidth * minscreen / pageres;
	}
	
	private void ydashfun(float minscreen, float xdashval) {
		
					ydashval = minscreen / xdashval;
	}
	
	private void zfun() {
		
					zval = xval * ydashval;
	}
	
	
	/// <summary>
	/// Order matters: ydashfun reads xdashval, and zfun reads xval and ydashval.
	/// </summary>
	private void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen) {
		
					xfun (buttonwidth, buttonheight);	
					xdashfun (buttonwidth, pageres, minscreen);
					ydashfun (minscreen, xdashval);
					zfun ();
		
	}
}
