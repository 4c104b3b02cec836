/*
 * Drives the gameplay camera and the countdown HUD for a truck level. Start spawns the chosen
 * truck at a spawn marker and caches the GUI textures. Update then reads the camera mode, the
 * driver pose and the anchor transforms that JControlledCar exposes, and moves the camera in one
 * of three ways. OnGUI starts the countdown once JControlledCar.started is true, fails the level
 * at zero and draws the time left as mm:ss. Static flags and timer values are shared with other
 * scripts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class newsmoothfollow : MonoBehaviour {
public	int p,q,r,s,t,u,v,w,x;
	/// <summary>
	/// Gates the follow modes in Update. Startfollow sets it to true, and so does Update whenever
	/// the loaded scene is not "Level1".
	/// </summary>
	public static bool camera_animation_over;
	public float heightDamping;
	public float rotationDamping;
	private float distance = 21.0f;
	private float height = 16f;
	private float PingPongValue;
	public static int totalLoadCount;
	public Transform Player1;
	public Vector3 relCameraPos;
	private float relCameraPosMag;
	private Vector3 newPos;
	private int camviewvalue;

	public Vector3 camview1;

	private Vector3 driverposition;
	private Quaternion driverot;
	private GUITexture drivertex;

	public GameObject MyCamera;
	private GameObject truck;
	public static string  selectedtruck;
	private GameObject playerpos;
	private int totalTime;
	public static int kktotalTime;
	private string timstring;
	private int maxnumgoodss;
	private int minnumgoodss;
	public string[] loads;
	private GUITexture timepatch;
	public  GUIStyle IngameDataBGLogo1;
	public  GUIStyle IngameDataBGLogo2;
	private int goTruck;
	newsmoothfollow script;
	public static float startTime;
	public static float restSeconds;
	public static int roundedRestSeconds;
	 int displaySeconds;
	 int displayMinutes;
	 float initTime = 120f;
	 int countDownSeconds;
	  string text;
	private bool gamestarted=true;
	GUIStyle myStyle = new GUIStyle();
	private Font myFont;
	public static bool isnotReset=true;
	public float angle;
	public float smooth1=6;
	
	void Start ()
	{
		if (Application.loadedLevelName!="Level1") {

			camera_animation_over = true;
		}
		camera_animation_over = false;
		myStyle.fontStyle = FontStyle.Bold; 
		MyCamera=GameObject.Find("Main Camera");
		initTime=selectlevel.kkmaxtime;
		timepatch=GameObject.Find("timerpatch").guiTexture;
		// The next line reads guiControl.ydashval and zval, so this call must come first, with the
		// patch's own size and a 1280 by 480 reference.
		guiControl.buttoncalculations(timepatch.gameObject.guiTexture.pixelInset.width,timepatch.gameObject.guiTexture.pixelInset.height,1280, 480);
		
		timepatch.pixelInset=new Rect(0,0,Screen.width/guiControl.ydashval,Screen.width/guiControl.zval);
		timepatch.gameObject.SetActive(false);
		
		camviewvalue=1;
		StartCoroutine(wait(2f));
		JControlledCar.started=false;
		 newsmoothfollow.ResetTimer();
		drivertex=GameObject.Find("driver").guiTexture;
		drivertex.pixelInset=new Rect(0,0,Screen.width,Screen.height);
		drivertex.gameObject.SetActive(false);
		playerpos=GameObject.Find("Playerpos");
			// A null selection falls back to "truck1". The name is passed to Resources.Load, so it
			// must match a prefab under a Resources folder.
			selectedtruck=selectedBikeData.selectedbike;
			if(selectedtruck==null){
				selectedtruck="truck1";
			}
			print("truck name"+selectedtruck);
			truck=(Instantiate(Resources.Load(selectedtruck))as GameObject);

			truck.transform.position=playerpos.transform.position;
			truck.transform.rotation=playerpos.transform.rotation;
			print ("truck instantiated");
		
		Player1 = GameObject.Find("lookat").transform;
		
		myFont = Resources.Load("ADOBEGOTHICSTD-BOLD") as Font;

	}
	IEnumerator wait(float sec)
	{
		smooth1=2;
		yield return new WaitForSeconds(sec);
		smooth1=6;
	}

	public static IEnumerator waitToRemoveALLHelp()
	{
		yield return new WaitForSeconds(7);
		if(JControlledCar.currentlevel == 1)
		{
				iTween.FadeTo(JControlledCar.BrakeHelp.gameObject,iTween.Hash("alpha",0,"time",1,"delay",0.2,"easetype","easeincubic"));
				Destroy(JControlledCar.BrakeHelp.gameObject, 1.2f);
		}
	}
	
    void Update()
	{
		if (Application.loadedLevelName!="Level1") {
			camera_animation_over = true;
		}
		if(JControlledCar.started==true)
		{
			
			timepatch.gameObject.SetActive(true);
		}
		
		
		// Mode 1 eases toward CubeCamara, mode 2 sits at the driver position, and any other value
		// eases toward topviewcamera. Modes other than 2 wait for camera_animation_over.
		camviewvalue=JControlledCar.camview;
		driverposition=JControlledCar.drivepos;
		driverot=JControlledCar.driverrotation;
		// The cab overlay shows in view 2 only.
		drivertex.gameObject.SetActive(camviewvalue==2);
		
		
		
		if(camviewvalue==1 && camera_animation_over){
			// Closes 4 * deltaTime of the remaining gap each frame, about 6.7% at 60 fps, so the
			// camera glides rather than snaps.
			transform.position = Vector3.Lerp(transform.position, JControlledCar.CubeCamara.transform.position, 4 * Time.deltaTime);
			
			
			transform.LookAt(Player1.transform);
			
			
		}else if(camviewvalue==2){
			print ("driver viewwww");
			// Only Cam's rotation lasts here, because the next lines overwrite its position with
			// the driver position.
			Cam();
			camview1=driverposition;
			transform.position=driverposition;
			camera.fieldOfView=60;
		}else if(camera_animation_over){
			
			transform.position = Vector3.Lerp(transform.position, JControlledCar.topviewcamera.transform.position, 4 * Time.deltaTime);
			
			transform.LookAt(Player1.transform);
		}
		
		// Builds five evenly spaced points from Pos1 to Pos2, at fractions 0, 0.25, 0.5, 0.75 and
		// 1. ViewingPosCheck stores the point in newPos and returns true, so the loop stops on the
		// first one.
		Vector3 Pos1 = Player1.position + relCameraPos;
		Vector3 Pos2 = Player1.position + (Vector3.up * relCameraPosMag);
		
		Vector3[] checkPoints = new Vector3[5];
		checkPoints[0] = Pos1;
		checkPoints[1] = Vector3.Lerp(Pos1, Pos2, 0.25f);
		checkPoints[2] = Vector3.Lerp(Pos1, Pos2, 0.5f);
		checkPoints[3] = Vector3.Lerp(Pos1, Pos2, 0.75f);
		checkPoints[4] = Pos2;
		
		for(int i = 0; i < checkPoints.Length; i++) {
			if(ViewingPosCheck(checkPoints[i])) break;
		}
		// After the truck blast this component disables itself, which ends further Update calls,
		// and the coroutine it starts slows time.
		if(Drag2.truckblast==true){
			script=GetComponent<newsmoothfollow>();
			script.enabled=false;
			StartCoroutine(waitforslow(2));
		}
		
	}
	
	
	
	IEnumerator waitforslow(float sec){
		// Half speed also stretches the wait, because WaitForSeconds uses scaled time, so two
		// seconds take four seconds of real time.
		Time.timeScale=0.5f;
		yield return new WaitForSeconds(sec);
		Time.timeScale=1.0f;
	}
	
	private bool ViewingPosCheck (Vector3 checkPos)
	{
		newPos = checkPos;
		
		return true;
		
	}
	
	
	private void SmoothLookAt ()
	{
		if(Drag2.truckblast==false){
			
			Vector3 relativePos = new Vector3(Player1.position.x,Player1.position.y, Player1.position.z + 10) - transform.position;
			Quaternion rotation = Quaternion.LookRotation(relativePos, Vector3.up);
			transform.rotation = Quaternion.Lerp(transform.rotation, rotation, smooth1 * Time.deltaTime);
		
		}
	}
	
	void OnGUI()
	{
		selectlevel.setGUIScale ();
		if(JControlledCar.started == true)
		{
				// Resets startTime once, on the first GUI pass after the car starts, so the
				// countdown runs from that moment.
				if (gamestarted) {
					gamestarted=false;
					ResetTimer ();
				}
				myStyle.font = myFont;
				myStyle.normal.textColor = Color.white;
				myStyle.fontSize=30;
				myStyle.fontStyle = FontStyle.Bold; 
				float countDown = Time.time - startTime;
				// Example: an initTime of 120 with 30.4 s elapsed gives round(89.6) = 90, which is
				// shown as "01:30".
				totalTime = (int)Mathf.Round(initTime - countDown);
				kktotalTime=totalTime;
				if (totalTime <= 0)
				{
					totalTime = 0;
					kktotalTime=0;
					JControlledCar.LevelFail ();
				}
				
				restSeconds=countDownSeconds - countDown;
				roundedRestSeconds = Mathf.CeilToInt (restSeconds);
				
				text  = timeconverting (roundedRestSeconds);
				
				timstring=timeconverting (totalTime);
				
				// currentlevel is 1-based, so it must be at least 1 and within the length of the
				// maxgoods and mingoods arrays.
				maxnumgoodss	=	selectlevel.maxgoods[JControlledCar.currentlevel-1];
				minnumgoodss	=	selectlevel.mingoods[JControlledCar.currentlevel-1];
				
				
				GUI.Label(new Rect(1132,1,133,62),string.Empty,IngameDataBGLogo2);
				GUI.Label(new Rect(1159, 16, 100, 100),timstring,myStyle);

		}
	}
	string timeconverting(int tottim){
		// Abs keeps the digits positive for negative input: -75 % 60 is -15 and -75 / 60 is -1,
		// which gives "01:15".
		int timelesssec = Math.Abs(tottim % 60);
		int timelessmin = Math.Abs(tottim / 60);
		string timelessstring=string.Format("{0:00}:{1:00}", timelessmin, timelesssec);
		return timelessstring;
	}
	public static void ResetTimer()
	{
		startTime = Time.time;
	}
	
	
	
	
		void Cam()
		{
			if (!Player1)
				return;
		if(Drag2.truckblast==false){
			// Calculate the current rotation angles
			float wantedRotationAngle = Player1.eulerAngles.y-173.0f;
			float wantedHeight = Player1.position.y + height;
			
			float currentRotationAngle = transform.eulerAngles.y;
			float currentHeight = transform.position.y;
			
			// Damp the rotation around the y-axis
			currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
			
			// Damp the height
			currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

			
			// Convert the angle into a rotation
			var currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
			
			// Set the position of the camera on the x-z plane to:
			// distance meters behind the target
			transform.position = Player1.position;
			transform.position -= currentRotation * Vector3.forward * distance;
					// After stepping 21 units back along the damped yaw, y is set to the damped
					// height less 0.4 and z is pushed 1 unit further.
					transform.position = new Vector3 (transform.position.x, currentHeight-0.4f, transform.position.z+1.0f);
					transform.LookAt(Player1);
					
			}

		}

	void camera_anim_over(){
		
		// Sets the follow flag 0.2 s later and disables the Animator so it no longer drives this
		// transform.
		Invoke("Startfollow",0.2f);
	}
	void Startfollow(){
		camera_animation_over=true;
		gameObject.GetComponent<Animator>().enabled=false;
	}
}
