/*
 * Runs the level-complete screen. On start it grades the finish time into a medal and points, adds
 * them to the saved total and raises the saved unlocked-level count. It then sizes the GUITexture
 * elements and slides them in with iTween, showing either the rating popup or the result buttons
 * first; dismissing the popup brings in the result buttons. Two coroutines each wait two seconds,
 * one to let OnGUI draw the score labels and one to run the page's configured actions. Clicks are
 * tested against each texture's screen rect and lead to the menu, the next level, other games,
 * sharing or rating.
 */
using UnityEngine;
using System.Collections;

public class Levelcomplete:MonoBehaviour
{
public int a , b;
	private GUITexture main_bg,background; 
	public Font scoreFont;

	private GUITexture rateUs;
	private GUITexture home;
	private GUITexture next;
	private GUITexture share;
	private GUITexture title;
	private GUITexture mgames;
	private GUITexture bronze;
	private GUITexture silver;
	private GUITexture gold;

	private GUITexture RateMeText;
	private GUITexture OkBtn;
	private GUITexture CloseBtn;
	/// <summary>
	/// Static, so it keeps its value across scene loads; Start raises it to 1 and sets it back to 0
	/// whenever the rating popup is chosen.
	/// </summary>
	public static int RateMeCount=0;
	
	private GUITexture notSignedIn;
	public Texture2D GsignedIn;
	
	
	/// <summary>
	/// Starts as the finished level number and is raised by one when the next button is pressed.
	/// </summary>
	private int nextlevel;
	/// <summary>
	/// showRating sets at most one of the three star flags, and that flag picks which medal texture
	/// slides in.
	/// </summary>
	private bool draw2Stars;
	private bool draw3Stars;
	private bool draw1Stars;
	private	float  _totalSecs;
	
	private int Score;
	private int goodsscore;
	/// <summary>
	/// Static and written by showRating; OnGUI shows it as the level score.
	/// </summary>
	public static int levelscore;
	private int timebonus;
	public string medalname;
	public static bool levelcomplete= false;
	
	private Vector3 _backgroundpos= new Vector3(-0.03f,0,0);
	
	/// <summary>
	/// Targets for iTween moves of the GUITexture objects, in viewport units where 0 to 1 spans the
	/// screen; z orders overlapping textures.
	/// </summary>
	private Vector3 _titlePos = new Vector3(0.162f,0.76f,1);
	private Vector3 _lvlconboxpos = new Vector3(0.01f,0.079f,1);
	private Vector3 _nextpos = new Vector3(0.4f,0.22f,1);
	private Vector3 _sharepos = new Vector3(0.4f,0.08f,1);
	private Vector3 _mgamespos = new Vector3(0.65f,0.08f,1);
	private Vector3 _homepos = new Vector3(0.15f,0.08f,1);
	private Vector3 _fbpos = new Vector3(0.35f,0.1f,1);
	
	private Vector3 _lvlcomplBoardpos = new Vector3(0.195f, 0.235f, 0);

	
	private Vector3 _lvltxtpos = new Vector3(0.06f, 0.68f, 1);
	private Vector3 _lboardpos = new Vector3(0.79f,0.07f,1);
	private Vector3 _googlepos = new Vector3(0.03f,0.25f,2);
	
	private Vector3 _achpos = new Vector3(0.66f,0.07f,1);
	private Vector3 _ratepos = new Vector3(0.2f,0.5f,1);
	
	/// <summary>
	/// All three medals share one target because only one of them is moved in.
	/// </summary>
	private Vector3 _bronzepos = new Vector3(0.6f,0.48f,1);
	private Vector3 _silverpos = new Vector3(0.6f,0.48f,1);
	private Vector3 _goldpos = new Vector3(0.6f,0.48f,1);
	GUIStyle textStyle = new GUIStyle();
	
	/// <summary>
	/// Static copy of the finished level plus one; Start stores it as the saved unlocked count when
	/// it is higher.
	/// </summary>
	public static int unlocklevel;
	public static int maxunlocked;
	private bool scoreDelay;
	private bool dispscore;
	void Awake()
	{
		
	
	
}
	// Use this for initialization
	void Start()
	{
		levelcomplete = true;
		nextlevel =  JControlledCar.currentlevel; 
		unlocklevel = nextlevel;
		unlocklevel++;
		
		// Must run before the saved score is updated, because it sets levelscore and timebonus. A
		// 45 s finish gives 200 and 200, so a saved 1000 becomes 1400.
		showRating();
		
		PlayerPrefs.SetInt(gameEnum.Score,(PlayerPrefs.GetInt(gameEnum.Score)+levelscore+timebonus));
		
		
		// Only raises the saved count: finishing level 2 when 5 are unlocked gives 3, which leaves
		// 5 in place.
		if(unlocklevel>PlayerPrefs.GetInt(gameEnum.LevelsUnlocked))
		{
			PlayerPrefs.SetInt(gameEnum.LevelsUnlocked,unlocklevel);
		}
		main_bg = GameObject.Find("MainBG").guiTexture;
		// Stretches the full-screen background to the current pixel size.
		main_bg.pixelInset =new Rect(0, 0, Screen.width, Screen.height);
		
		background = GameObject.Find("BG").guiTexture;
		// Each element's inset keeps origin 0,0 and passes its authored width and height through
		// menu.scaledRect; the object's transform position, moved later by iTween, places it on
		// screen.
		background.pixelInset = menu.scaledRect (0,0,background.gameObject.guiTexture.pixelInset.width, background.gameObject.guiTexture.pixelInset.height);
		
		
		
		title = GameObject.Find("title").guiTexture;
		title.pixelInset = menu.scaledRect (0,0,title.gameObject.guiTexture.pixelInset.width, title.gameObject.guiTexture.pixelInset.height);
		

		next = GameObject.Find("nextlevel").guiTexture;
		share = GameObject.Find("share").guiTexture;

		next.pixelInset= menu.scaledRect(0,0, next.gameObject.guiTexture.pixelInset.width, next.gameObject.guiTexture.pixelInset.height);
		share.pixelInset= menu.scaledRect(0,0, share.gameObject.guiTexture.pixelInset.width, share.gameObject.guiTexture.pixelInset.height);

		home = GameObject.Find("home").guiTexture;
		home.pixelInset = menu.scaledRect (0,0,home.gameObject.guiTexture.pixelInset.width, home.gameObject.guiTexture.pixelInset.height);

		mgames = GameObject.Find("mgames").guiTexture;
		mgames.pixelInset = menu.scaledRect (0,0,mgames.gameObject.guiTexture.pixelInset.width, mgames.gameObject.guiTexture.pixelInset.height);
		
		

		RateMeText = GameObject.Find("RateMeText").guiTexture;
		RateMeText.pixelInset = menu.scaledRect (0,0,RateMeText.gameObject.guiTexture.pixelInset.width, RateMeText.gameObject.guiTexture.pixelInset.height);

		OkBtn = GameObject.Find("OkBtn").guiTexture;
		OkBtn.pixelInset = menu.scaledRect (0,0,OkBtn.gameObject.guiTexture.pixelInset.width, OkBtn.gameObject.guiTexture.pixelInset.height);

		CloseBtn = GameObject.Find("CloseBtn").guiTexture;
		CloseBtn.pixelInset = menu.scaledRect (0,0,CloseBtn.gameObject.guiTexture.pixelInset.width,CloseBtn.gameObject.guiTexture.pixelInset.height);



		// Star/Medal
		
		

		bronze = GameObject.Find("medalbronze").guiTexture;
		// buttoncalculations writes the shared guiControl.ydashval and zval that the next line
		// reads, so each medal's call must come just before its own Rect.
		guiControl.buttoncalculations(bronze.gameObject.guiTexture.pixelInset.width, bronze.gameObject.guiTexture.pixelInset.height, 1280, 480);
		bronze.pixelInset= new Rect(0, 0, Screen.width/guiControl.ydashval, Screen.width/guiControl.zval);
		

		silver = GameObject.Find("medalsilver").guiTexture;
		guiControl.buttoncalculations(silver.gameObject.guiTexture.pixelInset.width, silver.gameObject.guiTexture.pixelInset.height, 1280, 480);
		silver.pixelInset= new Rect(0, 0, Screen.width/guiControl.ydashval, Screen.width/guiControl.zval);
		

		gold = GameObject.Find("medalgold").guiTexture;
		guiControl.buttoncalculations(gold.gameObject.guiTexture.pixelInset.width, gold.gameObject.guiTexture.pixelInset.height, 1280, 480);
		gold.pixelInset= new Rect(0, 0, Screen.width/guiControl.ydashval,Screen.width/guiControl.zval);

		
		// RateMeShow stays 0 until the OK button is pressed. With the counter at 0 it becomes 1,
		// so the popup shows and the counter returns to 0.
		if(PlayerPrefs.GetInt("RateMeShow") == 0)
		{
			RateMeCount++;
			if(RateMeCount == 1)
			{
				RateMeCount = 0;
				Debug.Log("Rate Me Popup");
			RateMeUITween();
			}
			else
			{
				LevelCompleteUITween();
			}
		}
		else
		{
			LevelCompleteUITween();
		}
		

		// Only the earned medal is moved; the other two stay where the scene placed them.
		if(draw1Stars)
		{
			iTween.MoveTo(bronze.gameObject, iTween.Hash("x" , _bronzepos.x, "y" , _bronzepos.y ,   "time" ,0.5  , "delay" , 1, "easetype",iTween.EaseType.easeOutQuint));
		}
		else if(draw2Stars)
		{
			iTween.MoveTo(silver.gameObject, iTween.Hash("x" ,_silverpos.x, "y" , _silverpos.y ,   "time" ,0.5  , "delay" , 1, "easetype",iTween.EaseType.easeOutQuint));
		}
		else if(draw3Stars)
		{
			iTween.MoveTo(gold.gameObject, iTween.Hash("x" ,_goldpos.x, "y" ,_goldpos.y ,   "time" ,0.5  , "delay" , 1, "easetype",iTween.EaseType.easeOutQuint));
		}
		
       // Started by name so it runs alongside the tweens; the page actions fire about two seconds
       // later.
       StartCoroutine("levelcompleteadd");

		
	}
	
	private void RateMeUITween()
	{
		
		// Staggered delays bring in the text at 0.5 s, the OK button at 1 s and the close button
		// last at 3.5 s.
		iTween.MoveTo(RateMeText.gameObject, iTween.Hash("y" ,0.1f, "time" ,0.75, "delay" , 0.5f, "easetype",iTween.EaseType.easeOutQuint));
		iTween.MoveTo(OkBtn.gameObject, iTween.Hash("y" ,0.15f, "time" ,0.75, "delay" , 1, "easetype",iTween.EaseType.easeOutQuint));
		iTween.MoveTo(CloseBtn.gameObject, iTween.Hash("y" ,0.68f, "time" ,0.75, "delay" , 3.5, "easetype",iTween.EaseType.easeOutQuint));
	
	}
	
	private void RateMeUIDeTween()
	{
		// Moves the popup parts off screen at once, upward for the text and close button and
		// downward for OK.
		iTween.MoveTo(RateMeText.gameObject, iTween.Hash("y" ,2f, "time" ,0.75, "delay" , 0, "easetype",iTween.EaseType.easeOutQuint));
		iTween.MoveTo(OkBtn.gameObject, iTween.Hash("y" ,-2f, "time" ,0.75, "delay" , 0, "easetype",iTween.EaseType.easeOutQuint));
		iTween.MoveTo(CloseBtn.gameObject, iTween.Hash("y" ,2f, "time" ,0.75, "delay" , 0, "easetype",iTween.EaseType.easeOutQuint));
	
	}
	
	private void LevelCompleteUITween()
	{
		// The title moves first with no delay; the buttons follow after one second.
		iTween.MoveTo(title.gameObject, iTween.Hash("x" , _titlePos.x, "y" ,_titlePos.y,"z" ,_titlePos.z,"time" ,1, "delay" ,0));
		iTween.MoveTo(next.gameObject, iTween.Hash("z" ,_nextpos.z, "x" , _nextpos.x , "y" ,_nextpos.y ,   "time" ,0.75  , "delay" ,1, "easetype",iTween.EaseType.easeOutQuint));
		iTween.MoveTo(home.gameObject, iTween.Hash("z" ,_homepos.z, "x" , _homepos.x , "y" , _homepos.y ,   "time" ,1  , "delay" ,1, "easetype",iTween.EaseType.easeOutQuint));
		
		iTween.MoveTo(mgames.gameObject, iTween.Hash("z" , _mgamespos.z, "x" , _mgamespos.x , "y" , _mgamespos.y ,   "time" ,1  , "delay" ,1, "easetype",iTween.EaseType.easeOutQuint));
		iTween.MoveTo(share.gameObject, iTween.Hash("z" ,_sharepos.z, "x" , _sharepos.x , "y" , _sharepos.y ,   "time" ,1  , "delay" ,1, "easetype",iTween.EaseType.easeOutQuint));
		
		
		// Score labels appear only through this coroutine, so while the popup is shown they wait
		// until it is dismissed.
		StartCoroutine("delayforscoredisplay");
	}



	
	private System.Collections.IEnumerator levelcompleteadd()
	{
		
		yield return new WaitForSeconds(2);
		
	    // The Unity object test skips the actions when no gameConfigs.mee instance exists.
	    if(gameConfigs.mee)
		{
			gameConfigs.mee.runActions(gameConfigs.LEVELCOMPLETE_page);
		}
	}

	
	
	// Update is called once per frame
	void Update()
	{
		// The press position is in screen pixels from the bottom-left, the same space
		// GetScreenRect uses.
		if(Input.GetMouseButtonDown(0))
		{
			MovementControl(Input.mousePosition);
		}
		
		float _secs = 2.0f;
		_secs -= Time.time;
		if(_secs <= 0.0f)
		{
			scoreDelay=true;
			_secs = 2.0f;
		}
		
	}

	
	void showRating()
	
	{
		// Abs grades a negative timer value by its size, so -45 grades the same as 45.
		_totalSecs= System.Math.Abs(JControlledCar.timeseconds);
			
		// 30 s up to 120 s is silver, 120 s and over bronze, under 30 s gold.
		if(_totalSecs >=30 && _totalSecs < 120)
		{
			draw2Stars=true;
			
			levelscore = 200;
			timebonus=200;
			medalname = "Silver";
		}
		else if(_totalSecs >=120)
		{
			draw1Stars=true;
			medalname = "Bronze";
			levelscore = 100;
			timebonus=100;
		}
		else if(_totalSecs <30)
		{
			draw3Stars=true;
			medalname = "Gold";
			levelscore = 500;
			timebonus=500;
		}
		
	}
	private System.Collections.IEnumerator delayforscoredisplay()
	{
		yield return new WaitForSeconds(2f);
			
				dispscore=true;
	}
	
	
	void OnGUI()
	{
		// Called at the start of each GUI pass, before the style and labels are set up.
		selectlevel.setGUIScale();
		
		
		//------------------------Font Style Setup-------------------------
		textStyle.fontSize = 40;	
		textStyle.fontStyle = FontStyle.Bold;	
		textStyle.normal.textColor = Color.white;
		textStyle.font = scoreFont;
		//------------------------------------------------------------------
		
		if(dispscore)
		{
			
			textStyle.fontSize = 40;
			GUI.Label(new Rect(430,320,200,100),"Level Score     :", textStyle);
			GUI.Label(new Rect(430,390,200,100),"Time Bonus    :", textStyle);
			GUI.Label(new Rect(430,465,200,100),"Total Score      :",textStyle);
			
			textStyle.fontSize = 40;
			// The leading spaces shift each number right inside its rect.
			GUI.Label(new Rect(550,320,200,100),"                  " + levelscore.ToString(), textStyle);
			GUI.Label(new Rect(550,390,200,100),"                  " + timebonus.ToString(), textStyle);
			// Reads the saved total, which Start has already increased by this level's points.
			GUI.Label(new Rect(550,465,200,100),"                  " + PlayerPrefs.GetInt(gameEnum.Score).ToString(), textStyle);
			textStyle.fontSize = (Screen.width)/30;
			
			
			
		}
		
	}
	
	private void MovementControl(Vector2 position)
	{
		// Each button's test is separate, so one click runs every branch whose rect holds the
		// point.
		if(home.GetScreenRect().Contains(position))
		{
			GameObject.Find("ButtonclickSound").audio.Play();
			Application.LoadLevel("menu");
		}
		if(next.GetScreenRect().Contains(position))
		{
			GameObject.Find("ButtonclickSound").audio.Play();
			// Finishing level 3 gives 4 here, so the tables are read at index 3, the scene name
			// becomes LEVEL4 and the truck selection scene loads.
			nextlevel++;
			print(""+JControlledCar.currentlevel +"::===LEVELCOMPLETE"+nextlevel);
			// After the last level there is no next one: the level selection page opens instead.
			if(nextlevel > selectlevel.maxgoods.Length)
			{
				Application.LoadLevel("levelselectionpage");
				return;
			}
			// The level tables are zero-based, so level n reads index n-1.
			selectlevel.goodscount = selectlevel.maxgoods[nextlevel-1];
			
			selectlevel.kkmaxtime=selectlevel.kkmaxtimearr[nextlevel-1];
			
			Loading.levelName="LEVEL"+nextlevel;
			selectlevel.kkcurrentlevel=nextlevel;
			selectlevel.kklevelname=Loading.levelName;
			
			
				Application.LoadLevel("TruckSelection");
			
		}
		
		if(mgames.GetScreenRect().Contains(position))
		{
			GameObject.Find("ButtonclickSound").audio.Play();
			GameConfigs2015.moreGames();
		}
		if(share.GetScreenRect().Contains(position))
		{
			print("Share Level Complete");
			
			GameConfigs2015.shareNew ();
		}
		
		// Pressing OK sets RateMeShow to 1 so later completions skip the popup, then swaps the
		// popup for the result buttons.
		if(OkBtn.GetScreenRect().Contains(position))
		{
			print("Ok Btn");
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app&hl=en");
			PlayerPrefs.SetInt("RateMeShow",1);
			RateMeUIDeTween();
			LevelCompleteUITween();
			
		}
		// Close leaves RateMeShow at 0, so the popup comes back on the next completion.
		if(CloseBtn.GetScreenRect().Contains(position))
		{
			print("Close Btn");
			RateMeUIDeTween();
			LevelCompleteUITween();
		}
		
	}
}
