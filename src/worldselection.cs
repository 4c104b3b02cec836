/*
 * Lays out and animates the world-selection screen, then loads scenes when the pointer is pressed
 * over a button. Start finds each GUITexture by object name, sizes its pixel inset from the screen
 * size and uses iTween to slide it to a height taken from the matching _*pos field. It also hides
 * the lock icons of unlocked worlds. Update hit-tests the pointer on every frame the left button
 * is held. World 2 opens only when the PlayerPrefs value under gameEnum.LevelsUnlocked is at least
 * 6, and world 3 only when it is at least 11.
 */
using UnityEngine;

public class worldselection : MonoBehaviour {

	private GUITexture background;
	private GUITexture brsh;
	private GUITexture lboard;
	private GUITexture google;
	private GUITexture achiev;
	private GUITexture home;

	private GUITexture lvlcomtext;
	private GUITexture lvlcombox;
	private GUITexture next;
	private GUITexture title;
	private GUITexture mgames;
	private GUITexture fb;
	private GUITexture lvltext;
	private GUITexture world1;
	private GUITexture world3;
	private GUITexture world2;
	private GUITexture lock2;
	private GUITexture lock3;

	/// <summary>
	/// Only the y of these vectors is read, as the target height for iTween.MoveTo; x and z are not
	/// used in this class.
	/// </summary>
	private Vector3 _titlePos = new Vector3 (.12f, .79f, 1);
	private Vector3 _lvlconboxpos = new Vector3 (.01f, .079f, 1);
	private Vector3 _homepos = new Vector3 (.3f, .06f, 1);
	private Vector3 _mgamespos = new Vector3 (.37f, .06f, 1);
	private Vector3 _nextpos = new Vector3 (.44f, .075f, 1);
	private Vector3 _fbpos = new Vector3 (.15f, .06f, 1);
	private Vector3 _lvlcomtxtpos = new Vector3 (.15f, 0.67f, 1);
	private Vector3 _lvltxtpos = new Vector3 (.06f, 0.83f, 1);
	private Vector3 _lboardpos = new Vector3 (.01f, 0, 1);
	private Vector3 _googlepos = new Vector3 (.632f, 0.09f, 1);
	private Vector3 _achpos = new Vector3 (.1f, 0f, 1);
	private Vector3 _brshpos = new Vector3 (.2f, 0.2f, 1);
	private Vector3 _world1pos =  new Vector3 (.23f, 0.38f, 1);
	private Vector3 _world2pos =  new Vector3 (.23f, 0.1f, 1);
	private Vector3 _world3pos =  new Vector3 (.23f, 0.38f, 1);
	private Vector3 _lock2pos =  new Vector3 (.23f, 0.25f, 1);
	private Vector3 _lock3pos =  new Vector3 (.23f, 0.5f, 1);



	int nextlevel;
	private bool mgamesclicked = false;


	void Start () {

		background = GameObject.Find ("BG").guiTexture;
		// Pixel insets are measured in pixels from each texture's position, so sizes follow the
		// device resolution while the positions are set by the tweens below.
		background.pixelInset = new Rect (0, 0, Screen.width, Screen.height);

		brsh = GameObject.Find ("completetext").guiTexture;
		brsh.pixelInset = new Rect (0, 0, Screen.width / 1.75f, Screen.height/2);

		title = GameObject.Find ("title").guiTexture;
		title.pixelInset = new Rect (0, 0, Screen.width / 4, Screen.height / 10);

		home = GameObject.Find ("home").guiTexture;
		// Both sides use Screen.width, so the button stays square; on a 1280-pixel-wide screen it
		// is about 106.7 px on each side.
		home.pixelInset = new Rect (0, 0, Screen.width / 12, Screen.width / 12);

		mgames = GameObject.Find ("mgames").guiTexture;
		mgames.pixelInset = new Rect (0, 0, Screen.width / 12, Screen.width / 12);

		fb = GameObject.Find ("facebook").guiTexture;
		fb.pixelInset = new Rect (0, 0, Screen.width / 5, Screen.height/8);

		lvlcombox = GameObject.Find ("innerbox").guiTexture;
		lvlcombox.pixelInset = new Rect (0, 0, Screen.width / 1.35f, Screen.height/1.1f);

		lvlcomtext = GameObject.Find ("lvltext").guiTexture;
		lvlcomtext.pixelInset = new Rect (0, 0, Screen.width / 2.5f, Screen.width / 6);

		lvltext = GameObject.Find ("leveltext").guiTexture;
		lvltext.pixelInset = new Rect (0, 0, Screen.width / 2.9f, Screen.height / 5.5f);

		lboard =GameObject.Find ("lBorad").guiTexture;
		lboard.pixelInset = new Rect (0, 0, Screen.width / 13, Screen.width / 7.5f);

		google = GameObject.Find ("google").guiTexture;
		google.pixelInset = new Rect(0,0,Screen.width / 5, Screen.width / 12);

		achiev = GameObject.Find ("Achievements").guiTexture;
		achiev.pixelInset = new Rect (0, 0, Screen.width / 13, Screen.width / 7.5f);

		world1 = GameObject.Find ("world1").guiTexture;
		world1.pixelInset = new Rect (0, 0, Screen.width / 3, Screen.width/3.75f);

		world2 = GameObject.Find ("world2").guiTexture;
		world2.pixelInset = new Rect (0, 0, Screen.width / 3, Screen.width/4);

		world3 = GameObject.Find ("world3").guiTexture;
		world3.pixelInset = new Rect (0, 0, Screen.width / 3, Screen.width/4);


		lock2 = GameObject.Find ("lock2").guiTexture;
		lock2.pixelInset = new Rect (0, 0, Screen.width / 10, Screen.width/10);

		lock3 = GameObject.Find ("lock3").guiTexture;
		lock3.pixelInset = new Rect (0, 0, Screen.width / 10, Screen.width/10);

		// The background fades in over 0.5 s, and the title fades in after a 0.2 s delay.
		iTween.FadeTo (background.gameObject, iTween.Hash ("alpha",1,"time",.5,"delay", 0, "easetype", "easeincubic"));
		iTween.FadeTo (title.gameObject, iTween.Hash ("alpha",1,"time",1,"delay", .2, "easetype", "easeincubic"));

		// The title scales and drops in with no delay and an elastic ease. Every later tween waits
		// 1 s, so the remaining elements slide in after the title has settled.
		iTween.ScaleTo(title.gameObject, iTween.Hash ("x", .1, "y", .1,"time",1, "delay", 0, "easetype", "easeOutElastic"));
		iTween.MoveTo (title.gameObject, iTween.Hash ("y", _titlePos.y,"time",1, "delay", 0, "easetype", "easeOutElastic"));

		iTween.MoveTo (lvlcombox.gameObject, iTween.Hash ("y", _lvlconboxpos.y,"time",.5, "delay", 1,"easetype", "easeOutQuint"));

		iTween.MoveTo (home.gameObject, iTween.Hash ("y", _homepos.y,"time",.5, "delay", 1,"easetype", "easeOutQuint"));

		
		iTween.MoveTo (mgames.gameObject, iTween.Hash ("y", _mgamespos.y,"time",1, "delay", 1,"easetype", "easeOutQuint"));

		iTween.MoveTo (fb.gameObject,  iTween.Hash ("y", _fbpos.y,"time",.5,"delay", 1, "easetype", "easeOutQuint"));

		iTween.MoveTo (lvlcomtext.gameObject, iTween.Hash ("y", _lvlcomtxtpos.y,"time",.5, "delay", 1,"easetype", "easeOutQuint"));

		iTween.MoveTo (lvltext.gameObject, iTween.Hash ("y", _lvltxtpos.y,"time",.5, "delay", 1,"easetype", "easeOutQuint"));

		iTween.MoveTo (lboard.gameObject, iTween.Hash ("y", _lboardpos.y, "time",.5, "delay", 1, "easetype", "easeOutQuint"));

		iTween.MoveTo (google.gameObject, iTween.Hash ("y", _googlepos.y, "time",.5, "delay", 1, "easetype", "easeOutQuint"));

		iTween.MoveTo (achiev.gameObject, iTween.Hash ("y", _achpos.y, "time", .5, "delay", 1, "easetype", "easeOutQuint"));

		iTween.MoveTo (brsh.gameObject, iTween.Hash ("y", _brshpos.y, "time", .5, "delay", 1, "easetype", "easeOutQuint"));

		// Worlds and locks move over 0.75 s, slightly longer than the 0.5 s of most other
		// elements.
		iTween.MoveTo (world1.gameObject, iTween.Hash ("y", _world1pos.y,
		                                              "time", .75,
		                                              "delay", 1,
		                                              "easetype", "easeOutQuint"));

		iTween.MoveTo (world2.gameObject, iTween.Hash ("y", _world2pos.y,
		                                               "time", .75,
		                                               "delay", 1,
		                                               "easetype", "easeOutQuint"));

		iTween.MoveTo (world3.gameObject, iTween.Hash ("y", _world3pos.y,
		                                               "time", .75,
		                                               "delay", 1,
		                                               "easetype", "easeOutQuint"));

		iTween.MoveTo (lock2.gameObject, iTween.Hash ("y", _lock2pos.y,
		                                              "time", .75,
		                                              "delay", 1,
		                                              "easetype", "easeOutQuint"));
		iTween.MoveTo (lock3.gameObject, iTween.Hash ("y", _lock3pos.y,
		                                              "time", .75,
		                                              "delay", 1,
		                                              "easetype", "easeOutQuint"));
		// Runs once, right after the tweens are queued; a lock that is hidden here simply never
		// appears.
		checkLocks ();
	}
	
	void Update () {

		// Clearing mgamesclicked on release lets the web page open only once per press, even
		// though MovementControl runs on every frame the button is down.
		if (Input.GetMouseButton (0)) {
				MovementControl (Input.mousePosition);
		} else {
				mgamesclicked = false;
		}
	}

	void OnGUI(){

	}

	/// <summary>
	/// The mouse position is in screen pixels, the same space GetScreenRect uses. The checks are
	/// separate ifs, so overlapping rectangles would each act on the same press.
	/// </summary>
	void MovementControl (Vector2 position) {
			

		if (home.GetScreenRect().Contains(position)) {
						Application.LoadLevel("menu");
		}
		if (world1.GetScreenRect().Contains(position)) {
						Application.LoadLevel("world1");
				}
		// PlayerPrefs.GetInt returns 0 for a missing key, so on a fresh install only world1
		// responds; a value of 8 opens world2 but still ignores world3.
		if (world2.GetScreenRect().Contains(position) 
		    && PlayerPrefs.GetInt (gameEnum.LevelsUnlocked) >= 6) {
						Application.LoadLevel("world2");
				}
		if (world3.GetScreenRect().Contains(position)
				&& PlayerPrefs.GetInt (gameEnum.LevelsUnlocked) >= 11) {
						Application.LoadLevel("world3");
				}
		// The flag stops a held press from calling Application.OpenURL on every frame.
		if (mgames.GetScreenRect().Contains(position)&& mgamesclicked == false) {
						mgamesclicked = true;
						Application.OpenURL("http://games.example/mg/indexunity.php");
				}

	}

	/// <summary>
	/// Uses the same thresholds as MovementControl, so a lock is hidden exactly when its world can
	/// be opened.
	/// </summary>
	void checkLocks() {
		if (PlayerPrefs.GetInt (gameEnum.LevelsUnlocked) >= 6 && lock2.gameObject.activeInHierarchy) {
						lock2.gameObject.SetActive (false);
				}
		if (PlayerPrefs.GetInt (gameEnum.LevelsUnlocked) >= 11 && lock3.gameObject.activeInHierarchy) {
						lock3.gameObject.SetActive (false);
				}
	}

}
