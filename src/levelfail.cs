/*
 * Shows the level-failed screen and handles its buttons. Start stores the current level, sizes the
 * backdrop, title and three buttons found by name, and slides them in with iTween. It then runs
 * the level-fail page actions 1.5 s later. Update hands each new left-button press to
 * MovementControl, which goes to the menu, retries the stored level through the Loading scene, or
 * opens more games.
 */
using UnityEngine;
using System;

public class levelfail : MonoBehaviour
{
	private GUITexture main_bg;
	private GUITexture background;
	private GUITexture brsh;
	private GUITexture lboard;
	private GUITexture google;
	private GUITexture achiev;
	private GUITexture home;
	private GUITexture retry;
	private GUITexture next;
	private GUITexture title;
	private GUITexture mgames;
	private GUITexture fb;
	private GUITexture lcbox;
	private GUITexture failedtext;
	private GUITexture glassbreak;
	
	private  int reloadlevel;
	

	Vector3 _lvlconboxpos = new Vector3(0.01f, 0.079f, 1f);
	Vector3 _homepos = new Vector3(0.40f, 0.48f, 1f);
	Vector3 _retrypos = new Vector3(0.40f, 0.26f, 1f);
	Vector3 _mgamespos = new Vector3(0.40f, 0.37f, 1f);
	Vector3 _nextpos = new Vector3(0.44f, 0.075f, 1f);
	Vector3 _titlepos = new Vector3(0.162f, 0.73f, 1f);

	Vector3 failedpos = new Vector3(0.31f, 0.5f, 2f);
	Vector3 gbreakpos = new Vector3(0.24f, 0.25f, 1.5f);
	bool mgamesclicked = false;

	void Awake ()
	{
	}
		
		// Use this for initialization
		void Start ()
		{
				
		// Copied once here, and retry builds the scene name from this copy, so a stored 3 reloads
		// "LEVEL3".
		reloadlevel = JControlledCar.currentlevel;
		
		main_bg = GameObject.Find ("MainBG").guiTexture;
		// The main backdrop takes the raw screen size instead of scaledRect, so it fills the whole
		// screen at any aspect ratio.
		main_bg.pixelInset = new Rect (0, 0, Screen.width, Screen.height);
	
    	 background = GameObject.Find ("BG").guiTexture;
		// scaledRect maps the inset size authored for a 1280x800 layout to this screen, each axis
		// on its own, so a 400x100 inset on 1920x1080 becomes 600x135.
		background.pixelInset = menu.scaledRect (0, 0, background.gameObject.guiTexture.pixelInset.width, background.gameObject.guiTexture.pixelInset.height);
				
         title = GameObject.Find ("title").guiTexture;
		title.pixelInset = menu.scaledRect (0, 0, title.gameObject.guiTexture.pixelInset.width, title.gameObject.guiTexture.pixelInset.height);

		home = GameObject.Find("home").guiTexture;
		home.pixelInset = menu.scaledRect(0, 0, home.gameObject.guiTexture.pixelInset.width, home.gameObject.guiTexture.pixelInset.height);

		retry = GameObject.Find ("replay").guiTexture;
		retry.pixelInset = menu.scaledRect (0, 0, retry.gameObject.guiTexture.pixelInset.width, retry.gameObject.guiTexture.pixelInset.height);

			mgames = GameObject.Find ("mgames").guiTexture;
			mgames.pixelInset = menu.scaledRect (0, 0, mgames.gameObject.guiTexture.pixelInset.width, mgames.gameObject.guiTexture.pixelInset.height);

		iTween.FadeTo(background.gameObject, iTween.Hash("alpha", 1, "time", 0.5, "delay", 0, "easetype", "easeincubic"));
		// The title starts after 0.1 s, while the three buttons below start at 1 s and take 0.75
		// s, so they settle at 1.75 s.
		iTween.MoveTo(title.gameObject, iTween.Hash("x", _titlepos.x, "y", _titlepos.y, "z", _titlepos.z, "time", 0.75, "delay", 0.1f, "easetype", "easeOutQuint"));
		iTween.MoveTo (retry.gameObject, iTween.Hash ("x", _retrypos.x, "y", _retrypos.y, "z", _retrypos.z, "time", 0.75, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(home.gameObject, iTween.Hash("x", _homepos.x, "y", _homepos.y, "z", _homepos.z, "time", 0.75, "delay", 1, "easetype", "easeOutQuint"));
	
		iTween.MoveTo(mgames.gameObject, iTween.Hash("x", _mgamespos.x, "y", _mgamespos.y, "z", _mgamespos.z, "time", 0.75, "delay", 1, "easetype", "easeOutQuint",  "onComplete", "callingadd", "onCompleteTarget", gameObject));
		// At 1.5 s the buttons are still moving, so the page actions begin before the buttons
		// reach their final spots.
		Invoke ("levelfailteadd",1.5f);

	}
	void levelfailteadd(){
		Debug.Log ("CHK>>>> LEVEL FAIL AD");
		// Unity's object truth test means the actions run only when the gameConfigs instance
		// exists and has not been destroyed.
		if(gameConfigs.mee){
			gameConfigs.mee.runActions (gameConfigs.LEVELFAIL_page);	
		}
	}

	// Update is called once per frame
	void Update ()
	{
		if (Input.GetMouseButtonDown (0)) {
			MovementControl (Input.mousePosition);
		}
		float deltaTime = 1f;
		deltaTime -= Time.deltaTime;
		if (deltaTime <= 0) {
			
		}
	}
	
	void OnGUI ()
	{
	}
	
	void MovementControl (Vector2 position)
	{
		if (home.GetScreenRect ().Contains (position)) {
			GameObject.Find ("ButtonclickSound").audio.Play ();
		
			Application.LoadLevel ("menu");
		}
		
		if (retry.GetScreenRect ().Contains (position)) {
			GameObject.Find ("ButtonclickSound").audio.Play ();
			// kkcurrentlevel counts from 1 while the arrays index from 0, so level 1 reads
			// maxgoods[0] and kkmaxtimearr[0]. Goods and time limit are reset from these entries
			// before the replay.
			selectlevel.goodscount = selectlevel.maxgoods [selectlevel.kkcurrentlevel - 1];
			print (selectlevel.goodscount+"=="+"again goods loaded in truck"+"=level is="+selectlevel.kkcurrentlevel);
			selectlevel.kkmaxtime = selectlevel.kkmaxtimearr[selectlevel.kkcurrentlevel-1];
			// levelName is set before the Loading scene is loaded, so the value is in place when
			// that scene starts.
			Loading.levelName = "LEVEL" + reloadlevel;
			Application.LoadLevel ("Loading");
		}
		if (mgames.GetScreenRect().Contains(position)) {

				print ("Level Fail MG");
				GameObject.Find ("ButtonclickSound").audio.Play();
				GameConfigs2015.moreGames();
		}


		}
}
