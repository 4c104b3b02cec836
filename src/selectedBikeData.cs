/*
 * Runs the truck selection screen. On start it writes unlock flags to PlayerPrefs based on the
 * count of unlocked levels, then hides the padlock and label of each unlocked truck. Each frame, a
 * left click is raycast into the scene. Hitting an unlocked truck stores its name in the static
 * selectedbike and loads the Loading scene for the level chosen in selectlevel. When
 * selectlevel.upgrad_page_cnt reaches 3 while trucks 2 to 7 are all locked, a native Yes/No dialog
 * offers a purchase. A flag counts as unlocked only when its stored string is exactly "true".
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class selectedBikeData : MonoBehaviour
{
    /// <summary>
    /// Static, so the value outlives this scene; it holds the clicked truck's object name and is
    /// set before goToOtherLevel runs.
    /// </summary>
    public static string selectedbike;
    GameObject basecircle2;
    GUITexture flightdetails;
    /// <summary>
    /// Assigned in Start to the running instance.
    /// </summary>
    public static selectedBikeData mee;
    private static GUITexture fbShareButton;
    GameObject fiveUnlock;
    GameObject sevenUnlock;
    GameObject eightUnlock;
    GameObject nineUnlock;
    int bikesUnlocked;
    RaycastHit hit = new RaycastHit();
    Ray ray = new Ray();
    /// <summary>
    /// While true, the next accepted truck click only clears this flag and loads no scene.
    /// </summary>
    public static bool cameFromLevelCompeter;

    void Start()
    {

        Debug.Log("selectlevel.upgrad_page_cnt=====" + selectlevel.upgrad_page_cnt);
        SelectCar.clickCount =0;
        mee = this;
        basecircle2 = GameObject.Find("basecircle");
        // The thresholds are 3, 4, 6, 8, 9 and 10 for trucks 2 to 7. For example, 8 unlocked
        // levels set the flags for trucks 2 to 5 and leave 6 and 7 as they were. These checks only
        // ever set flags and never clear them, so a flag stored by other means stays. A missing
        // key reads as 0, which grants nothing.
        if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=3){
			PlayerPrefs.SetString(gameEnum.Truck2UnLocked,"true");
		}
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=4){
			PlayerPrefs.SetString(gameEnum.Truck3UnLocked,"true");
		}	
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=6){
			PlayerPrefs.SetString(gameEnum.Truck4UnLocked,"true");
		}	
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=8){
			PlayerPrefs.SetString(gameEnum.Truck5UnLocked,"true");
		}
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=9){
			print("here truck 6");
			PlayerPrefs.SetString(gameEnum.Truck6UnLocked,"true");	
		}
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=10){
			print("here truck 7");
			PlayerPrefs.SetString(gameEnum.Truck7UnLocked,"true");	
		}

		// This must come after the flag writes above so that trucks unlocked just now also lose
		// their padlocks.
		checkBikesLockStatus ();
    }




    void Update()
    {

		// The offer is made only when every truck from 2 to 7 is still locked; a single unlocked
		// truck suppresses it.
		if (selectlevel.upgrad_page_cnt >= 3 && PlayerPrefs.GetString (gameEnum.Truck2UnLocked) != "true"
			&& PlayerPrefs.GetString (gameEnum.Truck3UnLocked) != "true"
			&& PlayerPrefs.GetString (gameEnum.Truck4UnLocked) != "true"
			&& PlayerPrefs.GetString (gameEnum.Truck5UnLocked) != "true"
            && PlayerPrefs.GetString (gameEnum.Truck6UnLocked) != "true"
            && PlayerPrefs.GetString (gameEnum.Truck7UnLocked) != "true") {

            Debug.Log("on native popup_trucks");
            
            MobileNativeDialog dialog = new MobileNativeDialog("Unlock All Trucks","Do you want to Unlock All Trucks?"); 
            dialog.OnComplete += OnDialogClose;
            // Resetting the counter stops the dialog from opening again on every following frame.
            selectlevel.upgrad_page_cnt = 0;
            
        }

        if (Input.GetMouseButtonDown(0))
        {

            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            // Only colliders within 20 units of the camera are hit. Object names must match
            // exactly.
            if (Physics.Raycast(ray, out hit, 20))
            {
                // truck1 has no flag check, so it is always selectable. Every other truck also
                // needs its flag to read "true", so clicks on locked trucks are ignored.
                if (hit.transform.name == "truck1")
                {
                    selectedbike = "truck1";
                    goToOtherLevel();
                }
                if (hit.transform.name == "truck2" && PlayerPrefs.GetString(gameEnum.Truck2UnLocked) == "true")
                {
                    selectedbike = "truck2";
                    goToOtherLevel();
                }

                if (hit.transform.name == "truck3" && PlayerPrefs.GetString(gameEnum.Truck3UnLocked) == "true")
                {
                    selectedbike = "truck3";
                    goToOtherLevel();
                }

                if (hit.transform.name == "truck4" && PlayerPrefs.GetString(gameEnum.Truck4UnLocked) == "true")
                {
                    selectedbike = "truck4";
                    goToOtherLevel();
                }
                if (hit.transform.name == "truck5" && PlayerPrefs.GetString(gameEnum.Truck5UnLocked) == "true")
                {
                    selectedbike = "truck5";
                    goToOtherLevel();
                }
                if (hit.transform.name == "truck6" && PlayerPrefs.GetString(gameEnum.Truck6UnLocked) == "true")
                {
                    selectedbike = "truck6";
                    goToOtherLevel();
                }
                if (hit.transform.name == "truck7" && PlayerPrefs.GetString(gameEnum.Truck7UnLocked) == "true")
                {
                    selectedbike = "truck7";
                    goToOtherLevel();
                }


            }
        }

    }
    /// <summary>
    /// A Yes answer requests the product at index 1 of allSkus. No flag is written here, and a No
    /// answer only logs.
    /// </summary>
    void OnDialogClose(MNDialogResult result)
{
    switch (result)
    {
        // ok or done button pressed
        case MNDialogResult.YES:
            Debug.Log("Yes button pressed");
            GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[1]);
            break;
        // cancel or no button pressed
        case MNDialogResult.NO:
            Debug.Log("No button pressed");
            break;
    }
}
    /// <summary>
    /// When cameFromLevelCompeter is set, the flag is consumed and the scene stays. Otherwise
    /// Loading.levelName is assigned before LoadLevel so the Loading scene knows which level
    /// follows.
    /// </summary>
    void goToOtherLevel()
    {
        if (cameFromLevelCompeter == true)
        {
            cameFromLevelCompeter = false;                                              
        }
        else
        {
            print(selectlevel.kklevelname + "kk :::::");				
            Loading.levelName = selectlevel.kklevelname;
            Application.LoadLevel("Loading");                                                                         
        }
        
	}


    /// <summary>
    /// Objects are looked up by name, and each padlock that is found is sized from the screen width
    /// with integer division. For example, a 1080-pixel-wide screen gives a 216 by 60 inset. The
    /// padlock and its L label are then hidden for every unlocked truck.
    /// </summary>
    public void checkBikesLockStatus()
    {
		GameObject truckTwolock = GameObject.Find ("truck2lock");
		GameObject truckThreelock = GameObject.Find ("truck3lock");
		GameObject truckFourlock = GameObject.Find ("truck4lock");
		GameObject truckFivelock = GameObject.Find ("truck5lock");
        GameObject truck6lock = GameObject.Find("truck6lock");
        GameObject truck7lock = GameObject.Find("truck7lock");

		GameObject L2 = GameObject.Find ("L2");
		GameObject L3 = GameObject.Find ("L3");
		GameObject L4 = GameObject.Find ("L4");
		GameObject L5 = GameObject.Find ("L5");
        GameObject L6 = GameObject.Find("L6");
        GameObject L7 = GameObject.Find("L7");

		if (truckTwolock) truckTwolock.guiTexture.pixelInset = new Rect (0, 0, Screen.width/5, Screen.width/18);
		if (truckThreelock) truckThreelock.guiTexture.pixelInset = new Rect (0, 0, Screen.width/5, Screen.width/18);
		if (truckFourlock) truckFourlock.guiTexture.pixelInset = new Rect (0, 0, Screen.width/5, Screen.width/18);
		if (truckFivelock) truckFivelock.guiTexture.pixelInset = new Rect (0, 0, Screen.width/5, Screen.width/18);
        if (truck6lock) truck6lock.guiTexture.pixelInset = new Rect(0, 0, Screen.width / 5, Screen.width / 18);
        if (truck7lock) truck7lock.guiTexture.pixelInset = new Rect(0, 0, Screen.width / 5, Screen.width / 18);
        // The label is hidden only when its padlock object was found.
        if (PlayerPrefs.GetString(gameEnum.Truck2UnLocked) == "true" && truckTwolock)
        {
            truckTwolock.SetActive(false);
            L2.SetActive(false);

        }

		if (PlayerPrefs.GetString(gameEnum.Truck3UnLocked) == "true" && truckThreelock)
        {
            truckThreelock.SetActive(false);
            L3.SetActive(false);

        }

        if (PlayerPrefs.GetString(gameEnum.Truck4UnLocked) == "true" && truckFourlock)
        {
            truckFourlock.SetActive(false);
            L4.SetActive(false);

        }
        if (PlayerPrefs.GetString(gameEnum.Truck5UnLocked) == "true" && truckFivelock)
        {
            truckFivelock.SetActive(false);
            L5.SetActive(false);

        }
        if (PlayerPrefs.GetString(gameEnum.Truck6UnLocked) == "true" && truck6lock)
        {
            truck6lock.SetActive(false);
            L6.SetActive(false);

        }
        if (PlayerPrefs.GetString(gameEnum.Truck7UnLocked) == "true" && truck7lock)
        {
            truck7lock.SetActive(false);
            L7.SetActive(false);

        }
		print ("Status" + gameEnum.Truck2UnLocked+gameEnum.Truck3UnLocked+gameEnum.Truck4UnLocked+gameEnum.Truck5UnLocked);
    }



    

    private void movementcontrol(Vector2 position)
    {
    }


    /// <summary>
    /// After a 3-second wait, this unlocks truck2 and hides the static fbShareButton. The button
    /// field must already refer to an object by then.
    /// </summary>
    IEnumerator waitforgplusclicked()
    {
        yield return new WaitForSeconds(3f);

        PlayerPrefs.SetString(gameEnum.Truck2UnLocked, "true");
        fbShareButton.gameObject.SetActive(false);
    }



}
