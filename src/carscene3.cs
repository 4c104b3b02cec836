/*
 * Drives a wheel-collider car through a level. Each frame it derives engine rpm from the front
 * wheels, shifts gears, and sets steering and torque from tilt, the input axes and the static
 * accelarate/breake flags. It also keeps the elapsed time. Trigger entries record the last
 * checkpoint position and the name of the last trigger touched. Update and OnGUI talk only through
 * boolean flags: OnGUI buttons set reset, checkedcheckpoint or nextlevel, and Update acts on them
 * in a later frame.
 */
using UnityEngine;








public class carscene3 : MonoBehaviour
{
public WheelCollider frontleft;
public WheelCollider frontright;
public float steerstrength = 15.00f;
public float speed ;
public float engtorque = -600f;
/// <summary>
/// Needs at least six entries, because speed reads index 5. currentgear must stay a valid index.
/// </summary>
public float[] gearratio;
public int currentgear;
float engrpm; 
public float maxengrpm = 3000.0f;
public float minengrpm = 1000.0f;
public bool ischecked=false;
public bool levelfail = false;
public Vector3 checkedpos;
public bool notchecked=false;
public bool checkedcheckpoint = false;
public bool levelcomplete = false;
public string label;

public float gametime;
int timecount;
	public GUIText gtext;
public bool reset = false;
public bool isreset = false;
public bool finishgui = false;
public bool levelreset= true;
public bool nextlevel = false;
/// <summary>
/// Static, so it survives scene loads. The next scene name is "LEVEL" followed by this number.
/// </summary>
public static int levelcompletecheck = 1;
/// <summary>
/// Public static flags. When exactly one of them is true, it overrides the Vertical-axis torque in
/// Update.
/// </summary>
public static bool accelarate;
public static bool breake;

public float tiltx;
int appropriategear;


void Start ()
{
		// Lowers the centre of mass one unit along local y, making the car harder to tip over.
		rigidbody.centerOfMass += new Vector3 (0,-1f,0);
		Time.timeScale = 1f;
		
}

void Update ()
{
		// Engine rpm is the average front-wheel rpm times the current gear ratio. For example,
		// wheels at 100 and 120 rpm with ratio 2.5 give 110 * 2.5 = 275.
		engrpm = (frontleft.rpm + frontright.rpm) / 2 * (gearratio [currentgear]);
		shiftgears ();
		
		float rollAngle= tiltx;
		// A tilt strictly between -90 and 90 becomes the steer angle. Any other tilt resets
		// steering to 0. The Horizontal axis then adds up to plus or minus steerstrength.
		if(rollAngle < 90 && rollAngle > -90)
			{
				frontleft.steerAngle =rollAngle;
				frontright.steerAngle= rollAngle;
			}
			else if(rollAngle>=90 || rollAngle<=-90)
			{
				print("now make angale zero");
				frontleft.steerAngle =0;
				frontright.steerAngle= 0;
			}
				
		frontleft.steerAngle += steerstrength * Input.GetAxis ("Horizontal");
		frontright.steerAngle += steerstrength * Input.GetAxis ("Horizontal");
		// Torque is engtorque divided by the ratio. For example, -600 / 2 = -300 at full Vertical
		// input.
		frontleft.motorTorque = (engtorque / gearratio [currentgear]) * Input.GetAxis ("Vertical"); 
		frontright.motorTorque = (engtorque / gearratio [currentgear]) * Input.GetAxis ("Vertical");  
		
			
		
		
		speed = engrpm*6.08f/(gearratio[currentgear] * gearratio[5] * 88f) * 1.609344f;

		Vector3 localVelocity = transform.InverseTransformDirection (rigidbody.velocity);
		// Accelerate alone applies full torque, and brake alone applies -1.5 times it. If both
		// flags are true or both false, the axis torque set above stays.
		if (accelarate == true && breake == false)
		{
		frontleft.motorTorque = (engtorque / gearratio [currentgear]) * 1f; 
		frontright.motorTorque = (engtorque / gearratio [currentgear]) * 1f;  

		}
		else
		{
		}
		if (breake == true && accelarate == false )
	{
		frontleft.motorTorque = (engtorque / gearratio [currentgear]) * -1.5f; 
		frontright.motorTorque = (engtorque / gearratio [currentgear]) * -1.5f;  
	}
	else
	{
	}
	
		// Seconds accumulate in gametime and roll into timecount every 60. For example, 125 s
		// gives timecount 2 and gametime 5.
		if (levelcomplete == false &&  levelfail == false)
		{
			gametime += Time.deltaTime;
		    if (gametime >= 60)
		    {
				timecount = timecount + 1;
				gametime -= 60;
			}
		}
		// Falling below y = -6 freezes the body, levels it and marks the level failed.
		if (transform.position.y < -6)
		{
		rigidbody.isKinematic =true; 
			transform.rotation = Quaternion.Euler (0,0,0);
				levelfail = true;
		}
		
		// Failure before any checkpoint shows the full Retry. Failure after a checkpoint shows the
		// checkpoint RETRY.
		if ( levelfail == true && ischecked == false)
		{
			notchecked = true;
		}
		
		if (levelfail == true && ischecked == true)
		{
		isreset = true;	
		}
		
		// A checkpoint retry restores physics, clears motion, places the car at the last
		// checkpoint and clears the failure flags. ischecked stays true.
		if (checkedcheckpoint == true)
		{
		Time.timeScale =1;	
		rigidbody.isKinematic =false;	
		rigidbody.angularVelocity = Vector3.zero; 
		transform.rotation = Quaternion.Euler (0,0,0);
			rigidbody.velocity = Vector3.zero;
		transform.position = checkedpos;
		checkedcheckpoint = false;
		levelfail = false;
		isreset = false;
		
		}
		
		// A full Retry puts the car back at the start position (-11, 0.52, 0) with physics
		// restored.
		if (reset)
		{
			Time.timeScale =1;	
			rigidbody.isKinematic =false;
			rigidbody.angularVelocity = Vector3.zero; 
			rigidbody.velocity = Vector3.zero;
			transform.rotation = Quaternion.Euler (0,0,0);
			transform.position = new Vector3(-11f,0.52f,0);
			notchecked = false;
			reset = false;
			levelfail = false;
		}
		
		// Reaching the "finish" trigger completes the level only if a checkpoint has already been
		// passed.
		if (string.Compare(label , "finish") == 0 && ischecked==true)
	{
			
		Debug.Log(levelcomplete);
		levelcomplete = true;
		rigidbody.velocity = Vector3.zero; 
		rigidbody.angularVelocity = Vector3.zero; 
	}
	// Time runs at half speed for as long as the last trigger touched is "Prefinish".
	if (string.Compare(label , "Prefinish") == 0 )
	{
	Time.timeScale = 0.5f;	
		
	}
	
		
		if (levelcomplete == true && levelfail ==false)
		{
			Time.timeScale =0;	
		finishgui = true;
		// The label shows total seconds. For example, timecount 1 and gametime 12.7 give 60 + 12 =
		// 72. The timeScale assignments around it leave time at 1.
		gtext.transform.guiText.text = "Level completed : " + (timecount * 60 + (int)gametime);
			Time.timeScale =1;	
		}
		
		if (nextlevel == true)
		{
			finishgui = false;
			gametime = 0;
			// Moves the static counter forward. From 1, this loads scene "LEVEL2".
			levelcompletecheck = levelcompletecheck + 1;
			string levelname = "LEVEL"+levelcompletecheck;
			Application.LoadLevel(levelname);
		}
}

void OnTriggerEnter(Collider col)
{
	// Any trigger except finish, Prefinish and finishborder counts as a checkpoint, and its
	// position becomes the respawn point.
	if (col.gameObject.name != ("finish") && col.gameObject.name != ("Prefinish") && col.gameObject.name != ("finishborder"))
	{
	ischecked = true;
	Debug.Log(ischecked);
    checkedpos = col.transform.position;
	Debug.Log(ischecked);	
	}
	if (col.gameObject)
	{
		// Every trigger's name is stored in label, which Update compares against "finish" and
		// "Prefinish".
		label = col.gameObject.name;
	}
}
void OnGUI ()
{
	Rect rect1 = new Rect (Screen.width/2,  Screen.height/5,Screen.width/8, Screen.height/8);
	Rect rect2 = new Rect (Screen.width/2,  Screen.height/4,Screen.width/8, Screen.height/8);
	Rect rect3 = new Rect (Screen.width/2,  Screen.height/4,Screen.width/8, Screen.height/8);
		// Screen.height/Screen.width is integer division, so it is 0 whenever height is less than
		// width. In landscape these buttons sit at the top edge.
		Rect rect4 = new Rect (Screen.width/1.25f,  Screen.height/Screen.width,Screen.width/9, Screen.height/9);
		Rect rect5 = new Rect (Screen.width/2,  Screen.height/Screen.width,Screen.width/9, Screen.height/9);
		Rect rect6 = new Rect (Screen.width/4,  Screen.height/Screen.width,Screen.width/9, Screen.height/9);
	
	
	if (notchecked)
	{
		// Time pauses while Retry is shown. The reset branch in Update sets timeScale back to 1.
		Time.timeScale =0;
		if( GUI.Button(rect1,"Retry")) 
			{
				reset=true;
			}
	}
	if (isreset)
	{
		Time.timeScale =0;
		if (GUI.Button(rect2," RETRY"))
	{
			checkedcheckpoint = true;
			Debug.Log(checkedcheckpoint);
	}
	}
	if (finishgui)
	{
		if (GUI.Button(rect3," NEXT LEVEL  "))
	{
			nextlevel = true;
	}
	}
	// RESET is offered only while playing. It returns the car to the start and clears the
	// checkpoint and the timer.
	if (levelfail == false && levelcomplete == false)
	{
		if (GUI.Button(rect4,"   RESET  "))
		{
			Time.timeScale = 0;
			Time.timeScale =1;	
			if (Event.current != null)
			{
				rigidbody.velocity = Vector3.zero; 
				ischecked = false;
				transform.rotation = Quaternion.Euler (0,0,0);
				transform.position = new Vector3(-11f,0.52f,0);
				gametime = 0;
				timecount = 0;

			}
			
		}
	}
	
	if (GUI.Button(rect5,"  LEVELS   "))
	{
		Application.LoadLevel("LEVELSELECTION");
	}
		if (GUI.Button(rect6,"  HOME "))
	{
		Application.LoadLevel("START");
		
	}
}

/// <summary>
/// At or above max rpm, picks the lowest index whose ratio times left-wheel rpm is below max. At or
/// below min rpm, picks the highest index whose product is above min. If no gear matches, the
/// current gear stays. For example, ratios {3, 2, 1} at 1200 rpm with max 3000 give 3600, then
/// 2400, so gear 1.
/// </summary>
void shiftgears ()
{
	if (engrpm >= maxengrpm)
	{
		int gearnum = currentgear;
		for (int i = 0; i < gearratio.Length; i++)
		{
			if (frontleft.rpm * gearratio[i] < maxengrpm)
			{
				gearnum = i;
			break;
			}
		}
		currentgear = gearnum;
	}

	if (engrpm <= minengrpm)
	{
		appropriategear = currentgear;
 
		for (int j = gearratio.Length-1; j >= 0; j--)
		{
			if (frontleft.rpm * gearratio[j] > minengrpm)
			{
				appropriategear = j;
			break;
			}
		}
currentgear = appropriategear;
	}
}

}
