/*
 * Turns touches, the held left mouse button and the arrow keys into static accelerate, brake and
 * gear flags through screen-space button rectangles. Each frame Update clears accelerate and
 * brake, then sends every touch position, and the mouse position while the button is held, to
 * MovementControl. MovementControl sets the flag of every button that contains the point, so one
 * point can hit several buttons. Gear toggles per press instead of following the hold. The
 * steering rectangle is placed from the screen size.
 */
using UnityEngine;

public class multitouch1 : MonoBehaviour {
	
	public static bool deAccelG;
	public static bool gearG;
	public GUITexture Gbrake;
	public GUITexture GDrivee;
	public GUITexture Ggear;
	public bool DriveBackwards;
	public bool Drive;
	private int BTouchCount;
	private bool Released;
	private int gearFrame;
	public GUITexture texture;
	public static float angle;
	private Rect rect;
	private Vector2 pivot;
	private bool rotating;
	private float initialMouseAngle;
	private bool steertouch;
	public Vector2 size = new Vector2(128, 128);
	private Vector2 pos = new Vector2(0,0);
	public static bool accelG = false;
	
	
	void MovementControl(Vector2 position) {
		if (GDrivee.GetScreenRect().Contains(position)) 
		{
			accelG = true;
			print("accelaration");
		}
		if(Gbrake.GetScreenRect().Contains(position))
		{
			deAccelG = true;
			print("deaccelaration");
		}
		// Flips once per press: only when the button was not held on this or the frame before.
		if (Ggear.GetScreenRect().Contains(position) && gearFrame < Time.frameCount - 1) {
			if(!gearG)
			{
				gearG=true;
				
			}
			
			else if(gearG)
			{
				gearG=false;
			}
			
		}
		// Recording the frame is what stops a held press from toggling again: pressed on frames
		// 10, 11 and 12, gear flips at frame 10 only, since 10 < 10 fails on frame 11.
		if (Ggear.GetScreenRect().Contains(position)) gearFrame = Time.frameCount;
		if (rect.Contains (position)) {
			steertouch=true;
			print ("steer touch" + steertouch);
		}
	}
	
	// Use this for initialization
	void Start () {
		
		gearG = false;
		UpdateSettings();
		// Buttons are squares one twelfth of the screen width across; a 1200-pixel-wide screen
		// gives 100x100.
		GDrivee.pixelInset = new Rect(0, 0, Screen.width/12, Screen.width/12);
		Gbrake.pixelInset = new Rect(0, 0, Screen.width/12, Screen.width/12);
		Ggear.pixelInset= new Rect(0, 0, Screen.width/12, Screen.width/12);
		
	}
	
	void UpdateSettings() {
		// On a 1024x768 screen pos is (128,384), giving rect (64,320,128,128) with its pivot at
		// pos.
		pos = new Vector2(Screen.width/8 ,Screen.height/2);
		rect = new Rect(pos.x - (size.x * 0.5f), pos.y - (size.y * 0.5f), size.x, size.y);
		pivot = new Vector2 (rect.xMin + (rect.width * 0.5f), rect.yMin + (rect.height * 0.5f));
		
	}
	
	void OnGUI()
	{
			
		//if position changes... and only if playing in editor
		if(Application.isEditor)
		{
			UpdateSettings();
		}


		if(steertouch)
		{
			Matrix4x4 oldGUIMatrix = GUI.matrix;
			GUIUtility.RotateAroundPivot(angle, pivot);
			GUI.matrix = oldGUIMatrix;
		}	

	}
	
	// Update is called once per frame
	void Update () {
		
		print ("value of gear" + gearG);
		 // Clearing first means accelerate and brake hold only for frames with input, while gearG
		 // is left alone so its toggled state persists.
		 accelG = false;
		 deAccelG = false;
		// Enabling multi-touch lets Input.touches report several fingers, so steering and pedals
		// can be pressed together.
		Input.multiTouchEnabled = true;

			for (var i = 0; i < Input.touchCount; ++i) {
				
				MovementControl(Input.touches[i].position);
				
			}
		
		
		
//start-----------> mouse control
		if(Input.GetMouseButton(0)){
		MovementControl(Input.mousePosition);
		}
		if (Input.GetKey(KeyCode.UpArrow))
		{
			accelG = true;
			print("SpaceGotPressed");
		}
		
		if (Input.GetKey(KeyCode.DownArrow))
		{
			deAccelG = true;
			print("SpaceGotPressed");
		}
	}
	
	
}
