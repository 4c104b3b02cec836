using UnityEngine;
using System.Collections.Generic;

public class multitouch : MonoBehaviour {
	public static bool accelG;
	public static bool deAccelG;
	public static bool gearG;
	
	public GUITexture Gbrake;
	public GUITexture GDrivee;
	
	private GameObject gearsetup;
	
	public bool DriveBackwards;
	public bool Drive;
	
	int BTouchCount;
	
	bool Released;
	
	
	void MovementControl(Vector2 position)
	{
		if (multitouch.controls.activeInHierarchy == true) {
			if (GDrivee.GetScreenRect ().Contains (position)) {
				accelG = true;
			}

			if (Gbrake.GetScreenRect ().Contains (position)) {
				deAccelG = true;
			}
		}
		
	}
	public static GameObject controls;
	// Use this for initialization
	void Start () {
gearG = false;
		// Screen.width / 18 is integer division, so 1920 gives 106. The heights divide by floats,
		// so 1080 gives 216 and 135.
		GDrivee.pixelInset = new Rect(0 , 0, Screen.width / 18, Screen.height/5f);
		Gbrake.pixelInset = new Rect(0 , 0, Screen.width / 18, Screen.height/8f);
		
		// GameObject.Find sees only active objects, so this must be active at load. Taps are
		// ignored while it is hidden; Update shows it once the camera intro is over.
		controls = GameObject.Find ("NewPlayareabtns");
		controls.SetActive (false);
		
		SetToRateIt(Application.loadedLevelName);
	}
	
	void SetToRateIt(string lvlName) {
		
		switch(lvlName) {
		case "LEVEL2":
		case "LEVEL5":
		case "LEVEL7":
			break;
		default:
			//do nothing
			break;
		}
	}
	// Update is called once per frame
	void Update () {
		// Cleared every frame, so a flag stays true only while input holds it.
		accelG=false;
		deAccelG = false;
		if (newsmoothfollow.camera_animation_over) controls.SetActive (true);
		
		
		Input.multiTouchEnabled = true;
		for (int i = 0;i < Input.touchCount;++i) {
			MovementControl(Input.touches[i].position);
		}
		
		if(Input.GetMouseButton(0))
		{
			MovementControl(Input.mousePosition);
		}
		
		if(Input.GetKey(KeyCode.UpArrow))
		{
			accelG = true;
		}
		
		if(Input.GetKey(KeyCode.DownArrow))
		{
			deAccelG = true;
		}
	} 
	
	void OnMouseDrag()
	{
	}
	
	
	static Dictionary<string, int> bs;
	
}
