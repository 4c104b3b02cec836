/*
 * Runs the main menu screen. Awake wipes saved prefs on the first load of a run. Start runs the
 * menu page actions, counts the visit, and finds each button GUITexture by name and sizes it to
 * the screen. It then staggers iTween moves so the buttons slide in over about 2.5 s. Update sends
 * each new left-button press to MovementControl, which loads level selection or the store, opens
 * the rating page, starts a purchase, or opens more games. The static scaledRect is also used by
 * the level-fail screen.
 */
using UnityEngine;
using System.Security.Cryptography;
using System;

using Prime31;
// ===============================================================================================
public class menu : MonoBehaviour
{
	private GameObject menuBg;

	private GUITexture newstart;

	/// <summary>
	/// This is static, so it keeps counting new-start presses across scene loads for the whole run.
	/// </summary>
	public static int level_sel_count;

	private GUITexture title;
	private GUITexture playBtn;
	private GUITexture settingsBtn;
	private GUITexture RateUsBtn;
	private GUITexture NoadsBtn;
	
	private GUITexture lBoard;
	private GUITexture achivements;
	private GUITexture google;

	private GUITexture menu_hillclimb;
	private GUITexture menu_transport;
	private GUITexture menu_3d;
	private GUITexture storebtn;
	
	private GUITexture notSignedIn;
	public Texture2D GsignedIn;
	
	private GUITexture moregames;
	private GUITexture vehicletruck;
	private GUITexture buypro;
	private GUITexture dummymenu;
	private GUITexture menu_bg;
	private GUITexture soldier;
	float buttonwidth,buttonheight;
	float pageres,minscreen;

	
	RaycastHit hit = new RaycastHit();
	Ray ray = new Ray();
	/// <summary>
	/// Static count of menu Start calls, which survives scene reloads and so counts menu visits
	/// over the run.
	/// </summary>
	public static int showedtimes;
	private static Rect returnRect;
	private float y;
	public Color selectedOverColor;

	
	Vector3 _playPos = new Vector3 (0.7f, 0.42f, 0f);
	Vector3 _settingsPos = new Vector3 (0.07f, 0.48f, 0f);
	Vector3 _storebtnPos = new Vector3 (0.07f, 0.36f, 0f);
	Vector3 _mGamesPos = new Vector3 (0.07f, 0.48f, 0f);
	Vector3 _startpos = new Vector3(0.07f, 0.6f, 0f);
	Vector3 _achivementsPos = new Vector3(0.755f, 0.015f, 0f);
	Vector3 _lBoardsPos = new Vector3(0.855f, 0.015f, 0f);
	Vector3 _googlePos = new Vector3(0.7f, 0.02f, 0f);
	Vector3 _3dpos = new Vector3(0.44f, 0.53f, 0f);
	Vector3 _hillpos = new Vector3(0.54f, 0.41f, 0f);
	Vector3 _transpos = new Vector3(0.2f, 0.75f, 0f);
	Vector3 _buypropos = new Vector3(0.76f, 0.45f, 1f);	
	
	
	
	
	

	public static bool prefsCleared;
	/// <summary>
	/// Every saved PlayerPrefs key is erased on the first menu load of a run only.
	/// </summary>
	void Awake ()
	{
		//called at the startup
		if (!prefsCleared)
			PlayerPrefs.DeleteAll();
		// The static flag outlives scene loads, so setting it here makes every later Awake in the
		// same run skip the delete.
		prefsCleared = true;

	}
	
	
	// Use this for initialization
	void Start ()
	{
		if(gameConfigs.mee){
			gameConfigs.mee.runActions (gameConfigs.MENU_page);
		}

		showedtimes++;
				
		menu_bg = GameObject.Find ("menu_bg").guiTexture;
		menu_bg.pixelInset = new Rect (0, 0, Screen.width, Screen.height);

		menu_hillclimb = GameObject.Find ("menu_hillclimb").guiTexture;
		menu_hillclimb.pixelInset = scaledRect  (0, 0, menu_hillclimb.gameObject.guiTexture.pixelInset.width, menu_hillclimb.gameObject.guiTexture.pixelInset.height);

		newstart = GameObject.Find ("newStart").guiTexture;
		newstart.pixelInset = scaledRect  (0, 0, newstart.gameObject.guiTexture.pixelInset.width, newstart.gameObject.guiTexture.pixelInset.height);
		
		settingsBtn = GameObject.Find ("SettingsBtn").guiTexture;
		settingsBtn.pixelInset = scaledRect (0, 0, settingsBtn.gameObject.guiTexture.pixelInset.width, settingsBtn.gameObject.guiTexture.pixelInset.height);
		
		RateUsBtn = GameObject.Find ("rateUs").guiTexture;
		RateUsBtn.pixelInset = scaledRect  (0, 0, RateUsBtn.gameObject.guiTexture.pixelInset.width, RateUsBtn.gameObject.guiTexture.pixelInset.height);
		
	    NoadsBtn = GameObject.Find ("NoAds").guiTexture;
		NoadsBtn.pixelInset = scaledRect (0, 0, NoadsBtn.gameObject.guiTexture.pixelInset.width, NoadsBtn.gameObject.guiTexture.pixelInset.height);

		storebtn = GameObject.Find ("storebtn").guiTexture;
		storebtn.pixelInset = scaledRect (0, 0, storebtn.gameObject.guiTexture.pixelInset.width, storebtn.gameObject.guiTexture.pixelInset.height);

		google = GameObject.Find ("Google").guiTexture;
		guiControl.buttoncalculations (google.gameObject.guiTexture.pixelInset.width,google.gameObject.guiTexture.pixelInset.height,1280f,480f);
		// This button is sized a different way. guiControl.buttoncalculations takes its inset size
		// and a 1280x480 reference, and both the width and the height of the new inset are
		// Screen.width divided by values it leaves in ydashval and zval.
		google.pixelInset = new Rect(0, 0, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);
		
		moregames = GameObject.Find ("moregames").guiTexture;
		moregames.pixelInset = scaledRect (0, 0, moregames.gameObject.guiTexture.pixelInset.width, moregames.gameObject.guiTexture.pixelInset.height);

		// Entrances are staggered: this move ends at 1 s, new start at 1.8 s, more games at 2.2 s,
		// and the store, rating, no-ads and Google buttons at 2.5 s.
		iTween.MoveTo(menu_hillclimb.gameObject, iTween.Hash("x", _hillpos.x, "y", _hillpos.y, "z", _hillpos.z, "time", 0.5, "delay", 0.5   ));
		
		iTween.MoveTo(newstart.gameObject, iTween.Hash("x", _startpos.x, "y", _startpos.y, "z", _startpos.z, "time", 0.3, "delay", 1.5 ));

		iTween.MoveTo(moregames.gameObject, iTween.Hash("x", _mGamesPos.x, "y", _mGamesPos.y, "time", 0.3, "delay", 1.9 )); 


		iTween.MoveTo (storebtn.gameObject, iTween.Hash ("x", _storebtnPos.x, "y", _storebtnPos.y, "time", 0.3, "delay", 2.2));

		// Only y is given, so the button keeps its scene x and rises to 5% of the screen height.
		iTween.MoveTo(RateUsBtn.gameObject, iTween.Hash("y", 0.05f, "time", 0.3, "delay",2.2 ));
		
		iTween.MoveTo(NoadsBtn.gameObject, iTween.Hash("y",0.05f  ,"time", 0.3, "delay", 2.2));
		
		iTween.MoveTo(google.gameObject, iTween.Hash("x",_googlePos.x,"y",_googlePos.y ,"time", 0.5, "delay", 2));
	}
  
	
	void callingadd(){

}
   public void showChartBoost(){
		
	}

	// Update is called once per frame
	void Update ()
	{
		if(Input.GetMouseButtonDown(0))
		{
			ray = Camera.main.ScreenPointToRay (Input.mousePosition);		
			if (Physics.Raycast (ray,out hit, 100f)) 
			{	
			}
			
			
			MovementControl(Input.mousePosition);
		}
	}
	
	void MovementControl(Vector2 position)
	{
		// The checks are independent ifs run in order, so a press inside more than one rect
		// triggers each matching action.
		if(newstart.GetScreenRect().Contains(position))
		{
			 level_sel_count++; 
			Debug.Log("level_sel_count===="+level_sel_count);
			GameObject.Find ("ButtonclickSound").audio.Play();
			Application.LoadLevel("levelselectionpage");
		}

		if(storebtn.GetScreenRect().Contains(position))
		{
			GameObject.Find ("ButtonclickSound").audio.Play();
			Application.LoadLevel("Store");
		}
		if(google.GetScreenRect().Contains(position))
		{
		}
		if(RateUsBtn.GetScreenRect().Contains(position))
		{
			print ("Rate Us");
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.hillclimbdriving3d&hl=en");
		}
		
		if(NoadsBtn.GetScreenRect().Contains(position))
		{
			print ("Menu No Ads");

			// Buys the first SKU in the OBMENOInApps list, so that list must hold at least one
			// entry or the index throws.
			GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[0]);
	}

		if (moregames.GetScreenRect().Contains(position)) {
			
			print ("Menu Moregames");
			GameObject.Find ("ButtonclickSound").audio.Play ();
			GameConfigs2015.moreGames ();
		}
		
	}
	

	
	public static Rect scaledRect(float x, float y, float width, float height)
	{
		
		// Scale position
		x = x * Screen.width / customWidth;
		// Each axis has its own factor, so the aspect ratio holds only on 16:10 screens. On
		// 1920x1080, widths scale by 1.5 and heights by 1.35, turning 400x100 into 600x135.
		y = y * Screen.height / customHeight;
		
		// Scale size
		width = width * Screen.width / customWidth;
		height = height * Screen.height / customHeight;
					
		// Construct new Rect and return
		returnRect = new Rect(x, y, width, height);
		
		return returnRect;
	}
	
	/// <summary>
	/// This is the design resolution the layout sizes were authored for. As static fields they are
	/// set before scaledRect first runs, even though they are declared after it.
	/// </summary>
	private static float customWidth = 1280;
	private static float customHeight = 800;
	
}
