/*
 * Drives a car on four WheelColliders. Each physics step it reads pedal and steering states from
 * multitouch and steering, sets motor torque and steer angle on the wheels, and picks a gear from
 * wheel rpm. Touching an object named "obstacle" loads the levelfail scene, and touching
 * "Destination" leads to the levelcomplete scene. Awake finds the pause textures and the shared
 * camera and help objects by name, and Start reads the front friction that ReverseSlip later
 * restores. Static fields such as camview, ispaused, timeseconds, currentlevel, drivepos and
 * driverrotation carry state out of the car.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine;

public class JControlledCar : MonoBehaviour
{
    public WheelCollider frontleft;
    public WheelCollider frontright;
    public WheelCollider rearleft;
    public WheelCollider rearright;
    public float speed;
    float engtorque = 250f;
    public float maxengrpm = 3000f;
    public float minengrpm = 1000f;
    /// <summary>
    /// Indexed by currentgear, so it needs at least one entry. Every ratio divides the engine
    /// torque, so a zero ratio gives infinite torque.
    /// </summary>
    public float[] gearratio;
    public int currentgear=0;
    private float mass = 1000f;
    float engrpm;
    public Transform com;
    bool isaccelarate=false;
    bool isbrake=false;
    static public Vector3 drivepos;
    static public Quaternion driverrotation;
    /// <summary>
    /// Not read anywhere.
    /// </summary>
    Vector3 pausePos=new Vector3(0.21f, 0.30f, 1f);
    float steeringangle=0;
    bool isreverse=false;
    public float steerstrength = 30f;
    public static int camview = 1;
    string Gearvalue;
    bool levelfail=false;
    bool levelcomplete=false;
    GameObject driver;
    public static float timeseconds=0f;
    public static int currentlevel=0;
    string levelname;
    GUITexture pausebg;
    public static bool ispaused =false;
    public static bool started;
    public static bool disableLoadDrag;
    public static GameObject BrakeHelp;
    public static GameObject CubeCamara, topviewcamera;
    public GUIStyle pauseStyle;
    GUITexture pausesymbol;
          public Texture2D camsymbol;
          private float currentspeed;
          float slipForwardFriction;
          float slipSidewayFriction;

          float myForwardFriction;
          float mySidewayFriction;
          float accel;

          float zval;
          float xval;
          float xdashval;
          float ydashval;
          float buttonwidth;
          float buttonheight;
          float pageres;
          float minscreen;
          int appropriategear;
    private void xfun(float buttonwidth, float buttonheight)
    {
        xval = buttonwidth / buttonheight;
    }
    private void xdashfun(float buttonwidth, float pageres, float minscreen)
    {
        xdashval = buttonwidth * minscreen / pageres;
    }
    private void ydashfun(float minscreen, float xdashval)
    {
        ydashval = minscreen / xdashval;
    }
    private void zfun()
    {
        zval = xval * ydashval;
    }
    /// <summary>
    /// The calls must run in this order, because each reads the field the one before wrote.
    /// ydashval ends as pageres over the button width and zval as pageres over its height, and
    /// minscreen cancels out. For a 64 by 32 inset, ydashval is 20 and zval is 40.
    /// </summary>
    private void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen)
    {
        xfun(buttonwidth, buttonheight);
        xdashfun(buttonwidth, pageres, minscreen);
        ydashfun(minscreen, xdashval);
        zfun();

    }
    void Awake()
        {
        pausesymbol=GameObject.Find("pause").guiTexture;
           float pix = pausesymbol.gameObject.guiTexture.pixelInset.width;
           float piy = pausesymbol.gameObject.guiTexture.pixelInset.height;
           buttoncalculations(pix, piy, 1280f, 480f);
          // Dividing the screen width by those values scales the inset from a 1280 pixel wide
          // reference, so on a 1920 wide screen a 64 by 32 inset becomes 96 by 48.
          pausesymbol.pixelInset = new Rect(0f, 0f, Screen.width / ydashval, Screen.width / zval);
          pausebg=GameObject.Find("pausescreen").guiTexture;
        pausebg.pixelInset = menu.scaledRect(0f, 0f, pausebg.gameObject.guiTexture.pixelInset.width, pausebg.gameObject.guiTexture.pixelInset.height);
        pausebg.gameObject.SetActive(false);
        // These static fields let other scripts reach the objects; Find gives null when no active
        // object has the name.
        BrakeHelp = GameObject.Find("BrakeHelp");
        CubeCamara = GameObject.Find("CubeCamara");
        topviewcamera = GameObject.Find("topviewcamera");
        }


    void Start()
    {
        // centerOfMass is in the body's local space, so this moves it 1.5 units down.
        rigidbody.centerOfMass = rigidbody.centerOfMass + new Vector3(0, -1.5f, 0);
        timeseconds = 0f;
        ispaused = false;
        // Reads the front left wheel's stiffness once; ReverseSlip restores to this value when not
        // reversing.
        myForwardFriction = frontleft.forwardFriction.stiffness;
        mySidewayFriction = frontleft.sidewaysFriction.stiffness;
        StartCoroutine(newsmoothfollow.waitToRemoveALLHelp());
    }
    void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime is the fixed step, so this counts scaled physics time
        // since Start and does not advance while timeScale is 0.
        timeseconds += Time.deltaTime;
        slipForwardFriction = 0.05f;
        slipSidewayFriction = 0.022f;

        isaccelarate = multitouch.accelG;
            isbrake =  multitouch.deAccelG;
             steeringangle =  steering.angle;
            isreverse =  multitouch.gearG;
 
		print ("isaccc"+isaccelarate);
		print ("isbrake"+isbrake);
        // An extra downward push of ten times the gravity vector in the default force mode, so the
        // acceleration it causes shrinks as the body's mass grows.
        rigidbody.AddForce(Physics.gravity *10);
        // Mean front wheel rpm times the current ratio: wheels at 500 and 700 rpm with ratio 4
        // give 2400. shiftgears reads this, so it is set first.
        engrpm = (frontleft.rpm + frontright.rpm) / 2 * gearratio[currentgear];
        shiftgears();

        if (isaccelarate)
        {
                started = true;
                // With ratio 4, reverse gives each front wheel 250 / 4 * -0.1 = -6.25 and each
                // rear wheel half that.
                if (isreverse)
                {
                  accel = -0.1f;
          
                frontleft.motorTorque = ((engtorque / gearratio[currentgear]) * (accel));
                frontright.motorTorque = ((engtorque / gearratio[currentgear]) * (accel));
                rearleft.motorTorque = ((engtorque / gearratio[currentgear]) * (accel) / 2);
                rearright.motorTorque = ((engtorque / gearratio[currentgear]) * (accel) / 2);
            }else{
                // With ratio 4, each front wheel gets 250 / 4 * 0.25 = 15.625 and each rear wheel
                // 7.8125; a higher ratio means less torque.
                accel=0.25f;
                frontleft.motorTorque = ((engtorque / gearratio[currentgear]) * (accel));
                frontright.motorTorque = ((engtorque / gearratio[currentgear]) * (accel));
                rearleft.motorTorque = ((engtorque / gearratio[currentgear]) * (accel) / 2);
                rearright.motorTorque = ((engtorque / gearratio[currentgear]) * (accel) / 2);
            }
        
        }
     else if (isbrake)
        {
            // Braking decays the stored accel by a tenth each step and drives the wheels with it,
            // so the drive torque falls while the brake is held.
            if (accel >= 0)
            {
                accel=accel - (accel / 10);
                frontleft.motorTorque = ((engtorque / gearratio[currentgear]) * (accel));
                frontright.motorTorque = ((engtorque / gearratio[currentgear]) * (accel));
                rearleft.motorTorque = ((engtorque / gearratio[currentgear]) * (accel) / 2);
                rearright.motorTorque = ((engtorque / gearratio[currentgear]) * (accel) / 2);
            }
        }
        if (!isbrake && !isaccelarate)
        {
            // With neither pedal held, the velocity is zeroed every step, so the car halts rather
            // than coasting.
            rigidbody.velocity = Vector3.zero;
        }

        // Touch and the Horizontal axis add up before the clamp. A steering.angle of 10 with full
        // right input gives 40, clamped to 30 at the default steerstrength.
        frontleft.steerAngle = Mathf.Clamp(steeringangle + 30f * Input.GetAxis("Horizontal"), -steerstrength, steerstrength);
        frontright.steerAngle = frontleft.steerAngle;
        driver = GameObject.Find("Driverpositionnew");
        drivepos = driver.transform.position;
        driverrotation = transform.rotation;

            levelname = Application.loadedLevelName;
            print("levelname" + levelname);
            // The level number is the scene name from its sixth character on, so a name like
            // Level12 yields 12. Anything int.Parse cannot read there throws.
            string numberPlay = levelname.Substring(5);
            currentlevel = int.Parse(numberPlay);
            print("level :: " + currentlevel);
            if (!levelfail)
            {
                // levelcomplete stays set, so the load is requested again each step until the
                // scene is replaced.
                if (levelcomplete)
                {

                    Application.LoadLevel("levelcomplete");
                }
            }
        // Speed is measured and front friction adjusted only on steps when the primary button is
        // held.
        if (Input.GetMouseButton(0))
        {
            MovementControl(Input.mousePosition);
        }
    }
    // Update still runs at time scale 0, so the pause button both pauses and resumes, once per press.
    void Update()
    {
        if (Input.GetMouseButtonDown(0) && pausesymbol.GetScreenRect().Contains(Input.mousePosition))
        {
            ispaused = !ispaused;
            pausebg.gameObject.SetActive(ispaused);
            Time.timeScale = ispaused ? 0 : 1;
        }
    }
    public static void LevelFail()
    {
        Application.LoadLevel("levelfail");
    }
    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.name == "obstacle")
        {
            print("Level fail");

            // A failed level loads its scene at once, while a completed one waits for the next
            // FixedUpdate.
            levelfail = true;
            Application.LoadLevel("levelfail");
            print("collie" + col.gameObject);
        }
        if (col.gameObject.name == "Destination")
        {
            levelcomplete = true;
            print("Level clear");
        }
    }
    void MovementControl(Vector2 position)
    {
        // Radius times 6, near 2 pi, times rpm gives distance per minute; times 60 over 1000 turns
        // metres into kilometres per hour. A 0.4 radius at 500 rpm gives 72. The sign follows the
        // wheel's spin.
        currentspeed = 6 * frontleft.radius * frontleft.rpm * 60 / 1000;
        ReverseSlip();
    }
    void OnGUI()
    {
        GUIStyle tempGUI=new GUIStyle();
        tempGUI.padding = new RectOffset(0, 0, 0, 0);
        // Each press moves camview from 1 to 2 to 3 and back to 1; the label shows the current
        // value.
        if (GUI.Button(new Rect((Screen.width / 16), (Screen.height / 16), (Screen.width / 8), (Screen.height / 8)),camsymbol,tempGUI))
        {
            if (camview < 3)
            {
                camview++;
            }
            else
            {
                camview = 1;
            }
        }
        GUI.Label(new Rect((Screen.width / 3), (Screen.height / 32), (Screen.width / 4), (Screen.height / 4)), string.Empty + camview);
    }
    IEnumerator wait(float sec)
    {
        yield return new WaitForSeconds(sec);
    }
    void shiftgears()
    {
        int i;
        // Takes the first ratio in array order that puts the front left wheel's rpm below the
        // maximum. With max 3000, ratios 4, 3, 2 and the wheel at 900 rpm, index 0 gives 3600 and
        // index 1 gives 2700, so gear 1 is chosen. If no ratio qualifies, the gear stays.
        if (engrpm >= maxengrpm)
        {

            appropriategear = currentgear;

            for (i = 0; i < gearratio.Length; i++)
            {

                if (frontleft.rpm * gearratio[i] < maxengrpm)
                {

                    appropriategear = i;
                    break;



                }

            }





            currentgear = appropriategear;
        }


        // Searches from the last ratio backward. With min 1000 and the wheel at 300 rpm, ratios 2
        // and 3 give 600 and 900, so index 0 (ratio 4, 1200) is chosen.
        if (engrpm <= minengrpm)
        {



            appropriategear = currentgear;

            for (i = gearratio.Length - 1; i >= 0; i--)
            {

                if (frontleft.rpm * gearratio[i] > minengrpm)
                {

                    appropriategear = i;
                    break;
                }

            }




            currentgear = appropriategear;
        }
    }
    /// <summary>
    /// A negative speed gives the front wheels the low stiffness set each FixedUpdate; other speeds
    /// restore the values read in Start.
    /// </summary>
    void ReverseSlip()
    {
        if (currentspeed< 0)
        {
            SetFrontSlip(slipForwardFriction, slipSidewayFriction);
        }
        else
        {
            SetFrontSlip(myForwardFriction, mySidewayFriction);
        }
    }
    void SetRearSlip(float currentForwardFriction, float currentSidewayFriction)
    {
        float tempCurrentForwardFriction = currentForwardFriction;
        float tempCurrentSidewayFriction = currentSidewayFriction;
        float myRearLeftForwardFriction = rearleft.forwardFriction.stiffness;
        float myRearRightForwardFriction = rearright.forwardFriction.stiffness;
        float myRearLeftSidewaysFriction = rearleft.sidewaysFriction.stiffness;
        float myRearRightSidewaysFriction = rearright.sidewaysFriction.stiffness;

        myRearLeftForwardFriction = tempCurrentForwardFriction;
        myRearRightForwardFriction = tempCurrentForwardFriction;
        myRearLeftSidewaysFriction = tempCurrentSidewayFriction;
        myRearRightSidewaysFriction = tempCurrentSidewayFriction;




    }
    void SetFrontSlip(float currentForwardFriction, float currentSidewayFriction)
    {
        frontleft.forwardFriction = Stiffness(frontleft.forwardFriction, currentForwardFriction);
        frontright.forwardFriction = Stiffness(frontright.forwardFriction, currentForwardFriction);
        frontleft.sidewaysFriction = Stiffness(frontleft.sidewaysFriction, currentSidewayFriction);
        frontright.sidewaysFriction = Stiffness(frontright.sidewaysFriction, currentSidewayFriction);

    }
    // The friction curves are structs, so a changed copy is written back to the wheel.
    static WheelFrictionCurve Stiffness(WheelFrictionCurve curve, float stiffness)
    {
        curve.stiffness = stiffness;
        return curve;
    }
  
}
