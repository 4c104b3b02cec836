/*
 * Runs the store screen. On start it finds each GUI texture by scene object name and resizes its
 * pixel inset. It hides the lock textures whose content the saved preferences show as already
 * owned. It then tweens the title and buttons to fixed viewport positions. Each frame, a left
 * click is hit-tested against the textures: home loads the menu scene, more games calls
 * GameConfigs2015.moreGames, and each lock still active starts a Google Play purchase of one entry
 * in the in-app SKU list.
 */
using UnityEngine;
using System;

public class Store : MonoBehaviour
{
		private GUITexture main_bg;
		private GUITexture background, home, moregames, storetitle, next, noads, trucks, levels, lockTex1, lockTex2, lockTex3;
		/// <summary>
		/// The title starts at x = -1.5, left of the visible 0 to 1 viewport range, so the tween in
		/// Start slides it in to _titlePos.
		/// </summary>
		private Vector3 _inittitlepos = new Vector3 (-1.5f, 0.78f, 0.0f);
		private Vector3 _titlePos = new Vector3 (0.18f, 0.78f, 1f);
		private Vector3 _homepos = new Vector3 (0.09f, 0.03f, 1f);
		private Vector3 _MGpos = new Vector3 (0.63f, 0.03f, 1f);
		private Vector3 _nextpos = new Vector3 (0.44f, 0.075f, 1f);
		/// <summary>
		/// The z values set drawing order among GUI textures, with higher z in front. The locks at
		/// 1.3 draw over the no-ads button at 1.2 and the other buttons at 1.
		/// </summary>
		private Vector3 _noadspos = new Vector3 (0.065f, 0.36f, 1.2f);
		private Vector3 _truckspos = new Vector3 (0.365f, 0.36f, 1f);
		private Vector3 _levelspos = new Vector3 (0.66f, 0.36f, 1f);
		/// <summary>
		/// Each lock sits about +0.08 x and -0.11 y from the button it covers: lock1 over trucks
		/// (0.365 to 0.445), lock2 over no-ads (0.065 to 0.145), lock3 over levels (0.66 to 0.735).
		/// </summary>
		private Vector3 _lock1pos = new Vector3 (0.445f, 0.25f, 1.3f);
		private Vector3 _lock2pos = new Vector3 (0.145f, 0.25f, 1.3f);
		private Vector3 _lock3pos = new Vector3 (0.735f, 0.25f, 1.3f);
		private int nextlevel;
		private bool onTimeclick = false, mgamesclicked = false;


		void Start ()
		{
				onTimeclick = false;
				main_bg = GameObject.Find ("MainBG").guiTexture;
				// The full-screen background is sized directly to the screen in pixels instead of
				// going through menu.scaledRect like the other textures.
				main_bg.pixelInset = new Rect (0, 0, Screen.width, Screen.height);
				storetitle = GameObject.Find ("storetitle").guiTexture;
				storetitle.transform.position = _inittitlepos;
				// Each inset is rebuilt at offset 0,0 from the texture's own current width and
				// height, passed through menu.scaledRect.
				storetitle.pixelInset = menu.scaledRect (0, 0, storetitle.gameObject.guiTexture.pixelInset.width, storetitle.gameObject.guiTexture.pixelInset.height);

				background = GameObject.Find ("BG").guiTexture;
				background.pixelInset = menu.scaledRect (0, 0, background.gameObject.guiTexture.pixelInset.width, background.gameObject.guiTexture.pixelInset.height);

				home = GameObject.Find ("home").guiTexture;
				home.pixelInset = menu.scaledRect (0, 0, home.gameObject.guiTexture.pixelInset.width, home.gameObject.guiTexture.pixelInset.height);
				moregames = GameObject.Find ("moregames").guiTexture;
				moregames.pixelInset = menu.scaledRect (0, 0, moregames.gameObject.guiTexture.pixelInset.width, moregames.gameObject.guiTexture.pixelInset.height);
				trucks = GameObject.Find ("trucks").guiTexture;
				trucks.pixelInset = menu.scaledRect (0, 0, trucks.gameObject.guiTexture.pixelInset.width, trucks.gameObject.guiTexture.pixelInset.height);
				levels = GameObject.Find ("levels").guiTexture;
				levels.pixelInset = menu.scaledRect (0, 0, levels.gameObject.guiTexture.pixelInset.width, levels.gameObject.guiTexture.pixelInset.height);		
				noads = GameObject.Find ("Noads").guiTexture;
				noads.pixelInset = menu.scaledRect (0, 0, noads.gameObject.guiTexture.pixelInset.width, noads.gameObject.guiTexture.pixelInset.height);		
				lockTex1 = GameObject.Find ("lock1").guiTexture;
				lockTex1.pixelInset = menu.scaledRect (0, 0, lockTex1.gameObject.guiTexture.pixelInset.width, lockTex1.gameObject.guiTexture.pixelInset.height);
				lockTex2 = GameObject.Find ("lock2").guiTexture;
				lockTex2.pixelInset = menu.scaledRect (0, 0, lockTex2.gameObject.guiTexture.pixelInset.width, lockTex2.gameObject.guiTexture.pixelInset.height);
				lockTex3 = GameObject.Find ("lock3").guiTexture;
				lockTex3.pixelInset = menu.scaledRect (0, 0, lockTex3.gameObject.guiTexture.pixelInset.width, lockTex3.gameObject.guiTexture.pixelInset.height);
				// Locks are hidden before any click can reach MovementControl. A deactivated lock
				// then fails the activeInHierarchy test there, so owned content cannot be bought
				// again from this screen.
				checkLocks ();

				//animate the buttons 
				iTween.FadeTo (background.gameObject, iTween.Hash ("alpha", 1, "time", .5, "delay", 0, "easetype", "easeincubic"));
				// Staggered entrance: title at 0 s, the three store buttons from 0.5 s lasting
				// 0.75 s (done at 1.25 s), locks from 1 s, and home and more games from 1.5 s.
				iTween.MoveTo (storetitle.gameObject, iTween.Hash ("x", _titlePos.x, "y", _titlePos.y, "z", _titlePos.z, "time", .5, "delay", 0,
			                                                      "easetype", "easeOutQuint"));
				iTween.MoveTo (home.gameObject, iTween.Hash ("x", _homepos.x, "y", _homepos.y, "z", _homepos.z, "time", .5, "delay", 1.5,
			                                            "easetype", "easeOutQuint"));
				iTween.MoveTo (moregames.gameObject, iTween.Hash ("x", _MGpos.x, "y", _MGpos.y, "z", _MGpos.z, "time", .5, "delay", 1.5,
			                                                 "easetype", "easeOutQuint"));
				iTween.MoveTo (trucks.gameObject, iTween.Hash ("x", _truckspos.x, "y", _truckspos.y, "z", _truckspos.z, "time", .75, "delay", 0.5,
			                                               "easetype", "easeOutQuint"));
				iTween.MoveTo (levels.gameObject, iTween.Hash ("x", _levelspos.x, "y", _levelspos.y, "z", _levelspos.z, "time", .75, "delay", 0.5,
			                                               "easetype", "easeOutQuint"));
				iTween.MoveTo (noads.gameObject, iTween.Hash ("x", _noadspos.x, "y", _noadspos.y, "z", _noadspos.z, "time", .75, "delay", 0.5,
			                                              "easetype", "easeOutQuint"));
				iTween.MoveTo (lockTex1.gameObject, iTween.Hash ("x", _lock1pos.x, "y", _lock1pos.y, "z", _lock1pos.z, "time", .75, "delay", 1,
			                                             "easetype", "easeOutQuint"));
				iTween.MoveTo (lockTex2.gameObject, iTween.Hash ("x", _lock2pos.x, "y", _lock2pos.y, "z", _lock2pos.z, "time", .75, "delay", 1,
			                                             "easetype", "easeOutQuint"));
				iTween.MoveTo (lockTex3.gameObject, iTween.Hash ("x", _lock3pos.x, "y", _lock3pos.y, "z", _lock3pos.z, "time", .75, "delay", 1,
			                                             "easetype", "easeOutQuint"));

		}
		
		// Update is called once per frame
		void Update ()
		{
				// Only the frame the primary button goes down counts, so holding it does not
				// repeat the action.
				if (Input.GetMouseButtonDown (0)) {
						MovementControl (Input.mousePosition);
				}
		}

		void OnDisable ()
		{
		}
		// track the touch or mouse click to the texture positions
		private void MovementControl (Vector2 position)
		{
				// The checks are separate ifs, not else-if, so every rect is still tested after
				// home starts loading the menu.
				if (home.GetScreenRect ().Contains (position)) {
						GameObject.Find ("ButtonclickSound").audio.Play ();
						Application.LoadLevel ("menu");
				}
				// Lock-to-SKU mapping is lockTex2 to index 0, lockTex1 to 1 and lockTex3 to 2. The
				// allSkus order must match this, or the wrong product is purchased.
				if (lockTex2.GetScreenRect ().Contains (position) && !onTimeclick && lockTex2.gameObject.activeInHierarchy) {
						GameObject.Find ("ButtonclickSound").audio.Play ();
						Debug.Log ("locktext2");
						GoogleIAB.purchaseProduct (OBMENOInApps.Instance.allSkus [0]);

				}
				if (lockTex1.GetScreenRect ().Contains (position) && !onTimeclick && lockTex1.gameObject.activeInHierarchy) {
						GameObject.Find ("ButtonclickSound").audio.Play ();
						Debug.Log ("locktext1");
						GoogleIAB.purchaseProduct (OBMENOInApps.Instance.allSkus [1]);

				}
				if (lockTex3.GetScreenRect ().Contains (position) && !onTimeclick && lockTex3.gameObject.activeInHierarchy) {
						GameObject.Find ("ButtonclickSound").audio.Play ();
						Debug.Log ("locktext3");
						GoogleIAB.purchaseProduct (OBMENOInApps.Instance.allSkus [2]);
					
				}
				// Unlike the locks, this button has no onTimeclick or active check.
				if (moregames.GetScreenRect().Contains (position)) {	
					print("Store MG");
					GameConfigs2015.moreGames();
				}
		}

		// keeps track of locks while coming back to this scene
		private void checkLocks ()
		{
				// Flags are stored as strings. Any value other than exactly "true", including an
				// unset key, leaves the lock visible.
				if (PlayerPrefs.GetString (gameEnum.NoAds) == "true") {
						// Unity's object truth test skips a texture that is missing or destroyed.
						if (lockTex2)
								lockTex2.gameObject.SetActive (false);
				}
				// lock1 is hidden only when all six trucks, 2 through 7, are flagged "true". One
				// locked truck keeps it shown.
				if (PlayerPrefs.GetString (gameEnum.Truck2UnLocked) == "true"
						&& PlayerPrefs.GetString (gameEnum.Truck3UnLocked) == "true"
			                && PlayerPrefs.GetString (gameEnum.Truck4UnLocked) == "true"
						&& PlayerPrefs.GetString (gameEnum.Truck5UnLocked) == "true"
						&& PlayerPrefs.GetString (gameEnum.Truck6UnLocked) == "true"
						&& PlayerPrefs.GetString (gameEnum.Truck7UnLocked) == "true") {
						if (lockTex1)
								lockTex1.gameObject.SetActive (false);
				}
				// lock3 needs both at least 15 unlocked levels and all six trucks. For example,
				// LevelsUnlocked = 15 with truck 5 still locked keeps lock3 visible. GetInt
				// returns 0 for an unset key, so the lock also stays.
				if (PlayerPrefs.GetInt (gameEnum.LevelsUnlocked) >= 15
						&& PlayerPrefs.GetString (gameEnum.Truck2UnLocked) == "true"
						&& PlayerPrefs.GetString (gameEnum.Truck3UnLocked) == "true"
						&& PlayerPrefs.GetString (gameEnum.Truck4UnLocked) == "true"
						&& PlayerPrefs.GetString (gameEnum.Truck5UnLocked) == "true"
						&& PlayerPrefs.GetString (gameEnum.Truck6UnLocked) == "true"
						&& PlayerPrefs.GetString (gameEnum.Truck7UnLocked) == "true") {
						if (lockTex3)
								lockTex3.gameObject.SetActive (false);
				}
		}
	
		private void queryInventoryFailedEvent (string error)
		{
		}
	
}
