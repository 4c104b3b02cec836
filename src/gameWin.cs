/*
 * Runs the level-complete screen. Start grades the finish time into one, two or three stars, adds
 * the level score and time bonus to the saved total, raises the saved unlocked-level count, then
 * sizes the GUI textures and slides or fades them into place with iTween. OnGUI draws the score
 * labels every frame. Update passes each click to MovementControl, which hit-tests the buttons to
 * go to the menu, replay the level, show more games or open the store page. Start must call
 * showRating before saving the score, because showRating sets levelscore and timebonus.
 */
using UnityEngine;
using System;

public class gameWin : MonoBehaviour {

#region Private members
	
	public int p;
	public int q;
	public int r;
	public int s;
	public int t;
	public int u;
	public int v;
	public int w;
    GUITexture main_bg;	
	GUITexture background;
	GUITexture rateUs;
	GUITexture lboard;
	GUITexture google;
	GUITexture achiev;
	GUITexture home;
	GUITexture retry;
	GUITexture title;
	GUITexture mgames;
	GUITexture fb;
	GUITexture star1;
	GUITexture star2;
	GUITexture star3;
	GUITexture notSignedIn;
	public Texture2D GsignedIn;

	int nextlevel;
	
	//bool
	bool draw2Stars;
	bool draw3Stars;
	bool draw1Stars;

	//float
	float _totalSecs;

	
	//int var
	int Score;
	/// <summary>
	/// Static, so it keeps the last showRating value between scene loads until the next win screen
	/// overwrites it.
	/// </summary>
	public static int levelscore;
	
	//bool
	public static bool levelcomplete;
	
	//int var
	public static int unlocklevel;
	public static int maxunlocked;
	int goodsscore;
	/// <summary>
	/// showRating gives it the same value as levelscore in every branch.
	/// </summary>
	int timebonus;
	bool scoreDelay;
	public Font scoreFont;
	//var
	Vector3 _titlePos = new Vector3(0.16f,0.76f,1f);
	Vector3 _lvlconboxpos = new Vector3(0.01f,0.079f,1f);
		
	Vector3 _mgamespos = new Vector3(0.65f,0.07f,1f);
	Vector3 _homepos = new Vector3(0.4f,0.07f,1f);
	Vector3 _retrypos = new Vector3(0.15f,0.07f,1f);
	
	Vector3 _fbpos = new Vector3(0.36f,0.1f,1f);
	
	Vector3 _lvlcomtxtpos = new Vector3(0.15f,0.2f,1f);
	Vector3 _lvltxtpos = new Vector3(0.2f,0.55f,1f);
	Vector3 _lboardpos = new Vector3(0.15f,0.15f,1f);
	Vector3 _googlepos = new Vector3(0.05f,0.25f,1f);
	Vector3 _achpos = new Vector3(0.05f,0.15f,1f);
	Vector3 _ratepos = new Vector3(0.7f,0.05f,1f);
	Vector3 _star1pos = new Vector3(0.2f,0.5f,1f);
	Vector3 _star2pos = new Vector3(0.2f,0.5f,1f);
	Vector3 _star3pos = new Vector3(0.2f,0.5f,1f);
	
	/// <summary>
	/// A y of 3 or -1 is outside the 0 to 1 viewport. _initratepos and _initgpos start rateUs and
	/// google below the screen before they slide up to _ratepos and _googlepos.
	/// </summary>
	Vector3 _initwinpos = new Vector3(0.15f,3f,1f);
	Vector3 _initratepos = new Vector3(0.7f,-1f,1f);
	Vector3 _initreplaypos =  new Vector3(0.47f,-1f,1f);
	Vector3 _initgpos =  new Vector3(0.05f,-1f,2f);
	Vector3 _initlboardpos =  new Vector3(0.07f,-1f,1f);
	Vector3 _initachpos =  new Vector3(0.15f,-1f,1f);
	Vector3 _inititlepos =  new Vector3(-0.2f,0.55f,1f);
	
	Vector3 _lvlcomplBoardpos = new Vector3(0.16f,0.235f,1f);
	Vector3 _shareonfbPos = new Vector3(0.215f,0.045f,1f);
	Vector3 _fbSideLinePos = new Vector3(0.193f,0.14f,1f);
	
	bool rateUsclicked;
	bool mgamesclicked;
	
	/// <summary>
	/// One style is reused and reconfigured on every OnGUI call.
	/// </summary>
	GUIStyle textStyle = new GUIStyle();
	
#endregion
#region private functions
	void Awake()
	{
        
	}
	
		
	void foradd()
	{
		CancelInvoke("foradd");
	}
	void Start ()
	{
		Invoke("foradd",1.6f);
		levelcomplete = true;
		// Finishing level 4 gives unlocklevel 5.
		nextlevel = JControlledCar.currentlevel;
		unlocklevel = nextlevel;
		unlocklevel++;
		
		// This must come before the PlayerPrefs save below. Otherwise timebonus is still 0 and
		// levelscore holds whatever an earlier win left in the static.
		showRating();
		// Example: saved total 1000 and a two-star finish gives 1000 + 200 + 200 = 1400.
		PlayerPrefs.SetInt(gameEnum.Score,(PlayerPrefs.GetInt(gameEnum.Score)+levelscore+timebonus));
		// The stored count only ever rises, so replaying an earlier level keeps later progress
		// unlocked.
		if(unlocklevel>PlayerPrefs.GetInt(gameEnum.LevelsUnlocked))
		{
			PlayerPrefs.SetInt(gameEnum.LevelsUnlocked,unlocklevel);
		}
        main_bg = GameObject.Find("MainBG").guiTexture;
        // The main background is stretched to the full screen size in pixels.
        main_bg.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		
		background = GameObject.Find("BG").guiTexture;
		// The authored inset width and height are passed through menu.scaledRect, and the same
		// pattern repeats for title, home, mgames and retry.
		background.pixelInset = menu.scaledRect(0,0,background.gameObject.guiTexture.pixelInset.width,background.gameObject.guiTexture.pixelInset.height);
		
		rateUs = GameObject.Find("rateUs").guiTexture;
		rateUs.transform.position = _initratepos;
		guiControl.buttoncalculations(rateUs.gameObject.guiTexture.pixelInset.width,rateUs.gameObject.guiTexture.pixelInset.height,1280,480);
		// The width and height are Screen.width divided by two guiControl statics, read right
		// after buttoncalculations runs on rateUs's authored size. Keep that order.
		rateUs.pixelInset = new Rect(0,0,(Screen.width/guiControl.ydashval),(Screen.width/guiControl.zval));
		
		title = GameObject.Find("title").guiTexture;
		title.pixelInset = menu.scaledRect(0,0,title.gameObject.guiTexture.pixelInset.width,title.gameObject.guiTexture.pixelInset.height);
		
		home = GameObject.Find("home").guiTexture;
		home.pixelInset = menu.scaledRect(0,0,home.gameObject.guiTexture.pixelInset.width,home.gameObject.guiTexture.pixelInset.height);
		
		mgames = GameObject.Find("mgames").guiTexture;
		mgames.pixelInset = menu.scaledRect(0,0,mgames.gameObject.guiTexture.pixelInset.width,mgames.gameObject.guiTexture.pixelInset.height);
		
		
		retry = GameObject.Find("retry").guiTexture;
		retry.pixelInset = menu.scaledRect(0,0,retry.gameObject.guiTexture.pixelInset.width,retry.gameObject.guiTexture.pixelInset.height);
		
		
		google = GameObject.Find("google").guiTexture;
		google.transform.position = _initgpos;
		// Both sides come from Screen.width. At 1280 wide this gives 256 by 64.
		google.pixelInset = new Rect(0,0,(Screen.width/5),(Screen.width/20));

				
		
		star1 = GameObject.Find("1star").guiTexture;
		// Each star image is Screen.width / 2.5 by Screen.height / 5, which at 1280 by 720 is 512
		// by 144. The height uses integer division.
		star1.pixelInset = new Rect(0,0,Screen.width/2.5f,Screen.height/5);

		
		star2 = GameObject.Find("2star").guiTexture;
		star2.pixelInset = new Rect(0,0,Screen.width/2.5f,Screen.height/5);

		
		star3 = GameObject.Find("3star").guiTexture;
		star3.pixelInset = new Rect(0,0,Screen.width/2.5f,Screen.height/5);


		
		// The background fades first. The title fades from 0.2 s and moves from 0.3 s. The
		// buttons, google, rateUs and the chosen star slide in from 1 s.
		iTween.FadeTo(background.gameObject,iTween.Hash("alpha",1, "time",0.5, "delay", 0, "easetype","easeincubic"));
		iTween.FadeTo(title.gameObject,iTween.Hash("alpha",1, "time",1, "delay", 0.2, "easetype","easeincubic"));
		
		iTween.MoveTo(title.gameObject,iTween.Hash("x",_titlePos.x,"y",_titlePos.y,"z",_titlePos.z,"time",1,"delay",0.3));
		
		iTween.MoveTo(home.gameObject,iTween.Hash("x",_homepos.x,"y",_homepos.y,"z",_homepos.z,"time",0.75,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(retry.gameObject,iTween.Hash("x",_retrypos.x,"y",_retrypos.y,"z",_retrypos.z,"time",0.75,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(mgames.gameObject,iTween.Hash("x",_mgamespos.x,"y",_mgamespos.y,"z",_mgamespos.z,"time",0.75,"delay",1,"easetype","easeOutQuint"));
		
		iTween.MoveTo(google.gameObject,iTween.Hash("x",_googlepos.x,"y",_googlepos.y,"z",_googlepos.z,"time",0.5,"delay",1,"easetype","easeOutQuint"));

		iTween.MoveTo(rateUs.gameObject,iTween.Hash("x",_ratepos.x,"y",_ratepos.y,"z",_ratepos.z,"time",0.5,"delay",1,"easetype","easeOutQuint"));
		// Only the one star object chosen by showRating moves in.
		if(draw1Stars)
			iTween.MoveTo(star1.gameObject,iTween.Hash("y",_star1pos.y,"time",0.5,"delay",1,"easetype","easeOutQuint"));
		else if(draw2Stars)
			iTween.MoveTo(star2.gameObject,iTween.Hash("y",_star2pos.y,"time",0.5,"delay",1,"easetype","easeOutQuint"));
		else if(draw3Stars)
			iTween.MoveTo(star3.gameObject,iTween.Hash("y",_star3pos.y,"time",0.5,"delay",1,"easetype","easeOutQuint"));

        Invoke("callingadd", 1.8f);		
	}
	void callingadd()
	{
		
	}
	void checklogin()
	{
		
	}
	void OnDisable()
	{
		
	}
	void Update()
	{
		checklogin();
		// Only frames where the left button or a touch first goes down are checked.
		if(Input.GetMouseButtonDown(0))
		{
			MovementControl(Input.mousePosition);
		}
		float timer=2f;
		timer -=Time.time;
		if(timer <= 0)
		{
			scoreDelay = true;
			timer=2f;
		}
		
			
	}
	void showRating()
	{
		print("On ShowRating Fun");
		
		// Math.Abs makes a negative timer count by its size. For example, -45 becomes 45.
		_totalSecs = Math.Abs(JControlledCar.timeseconds);
		print("time"+ _totalSecs);
		
		// 30 s up to 120 s gives 2 stars, 120 s and over 1 star, under 30 s 3 stars.
		if(_totalSecs >= 30f && _totalSecs <120f)
		{
			draw2Stars = true;
			levelscore = 200;
			timebonus = 200;
		}
		
		else if(_totalSecs >= 120f)
		{
			draw1Stars = true;
			timebonus = 100;
			levelscore = 100;
		}

		else if(_totalSecs < 30f)
		{
			print("GREAT.....SHOW 5 STARS");
			draw3Stars = true;
			levelscore = 500;
			timebonus = 500;
		}
		
	}
	void OnGUI()
	{
		
		// It is called before any label, so whatever scale it sets covers the fixed pixel
		// rectangles below.
		selectlevel.setGUIScale();
		
		textStyle.fontSize = 35;
		textStyle.normal.textColor= Color.white;
		textStyle.fontStyle = FontStyle.Bold;
		textStyle.font = scoreFont;
		GUI.Label(new Rect(455f,365f,200f,100f),"Level Score",textStyle);
		GUI.Label(new Rect(455f,445f,200f,100f),"Time Bonus",textStyle);
		GUI.Label(new Rect(455f,520,200f,100),"Score",textStyle);
		GUI.Label(new Rect(690,365f,200f,100f),": " + levelscore.ToString(),textStyle);
		GUI.Label(new Rect(690f,445f,200f,100f),": " + timebonus.ToString(),textStyle);
		// The total is read from PlayerPrefs on every call and already includes this level's
		// points added in Start.
		GUI.Label(new Rect(690f,520f,200f,100f),": " + PlayerPrefs.GetInt(gameEnum.Score).ToString(),textStyle);
	}
	
	/// <summary>
	/// Swaps the google button's texture to GsignedIn and then runs checklogin.
	/// </summary>
	void authenticationSucceededEvent( string param )
	{
		Debug.Log("authenticationSucceededEvent: " + param );
		google.guiTexture.texture = GsignedIn;
		checklogin();
	}
	

	/// <summary>
	/// Input.mousePosition is in screen pixels, the same space as GetScreenRect. Each button is
	/// tested separately with no else, so overlapping rectangles would each react.
	/// </summary>
	void MovementControl(Vector2 position)
	{
		if(home.GetScreenRect().Contains(position))
		{
			GameObject.Find("ButtonclickSound").audio.Play();
			Application.LoadLevel("menu");
		}
		if(retry.GetScreenRect().Contains(position))
		{
			GameObject.Find("ButtonclickSound").audio.Play();
			// Replaying level 4 sets levelName to "Level4" and then goes through the Loading
			// scene.
			Loading.levelName="Level"+JControlledCar.currentlevel;
			Application.LoadLevel("Loading");
		}
		
		if(mgames.GetScreenRect().Contains(position))
		{
			print("Game Win MG");
			GameObject.Find("ButtonclickSound").audio.Play();
			GameConfigs2015.moreGames();
		}
		
		// rateUsclicked limits this to one store page opening for each instance of this screen.
		if(rateUs.GetScreenRect().Contains(position) && !rateUsclicked)
		{
			Application.OpenURL("market://details?id=com.calvivia.bombtransport3d");
			rateUsclicked = true;
		}
		

		
		if(google.GetScreenRect().Contains(position))
		{
			
		}
		
	}
#endregion
}
