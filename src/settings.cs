/*
 * Sets up the settings screen. Start finds each GUITexture by scene object name, sizes its pixel
 * inset from the screen width, and uses iTween to fade some in and slide the buttons vertically on
 * staggered delays. Update passes every frame of a held press to MovementControl, which tests the
 * reset and home buttons against their screen rectangles. Reset clears PlayerPrefs, and home loads
 * the Menu scene.
 */
using System;
using UnityEngine;
public class settings : MonoBehaviour
{
    GUITexture settingsBg;
    GUITexture production;
    GUITexture title;
    GUITexture twit;

    GUITexture mGamesBtn;
    GUITexture bribeviaLog;
    GUITexture achivements;
    GUITexture google;
    GUITexture copyright;
    GUITexture LCTitle;
    GUITexture web;
    GUITexture resetbutton;
	GUITexture ShareonFB;
    GUITexture homebtn;
    GUITexture twitterbtn;
    GUITexture stuntmania;
    GUITexture mute;

    /// <summary>
    /// Positions are viewport fractions from 0 to 1. Start uses only the y of seven of them, as
    /// tween targets.
    /// </summary>
    Vector3 _titlePos = new Vector3(0.43f, 0.68f, 1f);
	Vector3 _settingsPos = new Vector3(0.28f, 0.12f, 0f);
	Vector3 _mGamesPos = new Vector3(0.64f, 0.13f, 0f);
    Vector3 _stuntmaniaPos = new Vector3(0.30f, 0.49f, 1f);
	Vector3 _lBoardPos = new Vector3(0.3f, 0.12f, 1f);
    Vector3 _googlePos = new Vector3(0.21f, 0.55f, 1f);
    Vector3 _fbPos = new Vector3(0.21f, 0.63f, 1f);
    Vector3 _LCTitlePos = new Vector3(0.33f, 0.8f, 1f);
    Vector3 _mutePos = new Vector3(0.4f, 0.13f, 1f);
    Vector3 _webPos = new Vector3(0.30f, 0.38f, 1f);
    Vector3 _resetButtonPos = new Vector3(0.28f, 0.13f, 1f);
	Vector3 _twitPos = new Vector3(0.21f, 0.47f, 1f);
    Vector3 _homeBtnPos = new Vector3(0.52f, 0.13f, 1f);
    Vector3 _FbPos = new Vector3(0.21f, 0.63f, 1f);
	Vector3 _productPos = new Vector3(0.52f, 0.58f, 1f);
	Vector3 _copyPos = new Vector3(0.4f, 0.30f, 1f);
	Vector3 _bribeviaPos = new Vector3(0.458f, 0.34f, 1f);

    string nextLevel;

    public Color selectedOverColor;

    public GUITexture tex1;
    int increment = 0;

    public Font myFont;

    // Use this for initialization
    void Start()
    {

        settingsBg = GameObject.Find("settingsBG").guiTexture;
        settingsBg.pixelInset = new Rect(0f, 0f, Screen.width, Screen.height);

        // Heights come from Screen.width too, so each texture keeps its shape at any aspect ratio.
        production = GameObject.Find("production").guiTexture;
        // Divisors without f use integer division on the int width: a 1000 pixel screen gives
        // Screen.width / 18 = 55 rather than 55.6, while / 6.5f keeps the fraction.
        production.pixelInset = new Rect(0f, 0f, Screen.width / 6.5f, Screen.width / 20);
        mGamesBtn = GameObject.Find("Mgames").guiTexture;
        mGamesBtn.pixelInset = new Rect(0f, 0f, Screen.width / 10, Screen.width / 18);

        title = GameObject.Find("settingsTitle").guiTexture;
        title.pixelInset = new Rect(0f, 0f, Screen.width / 3f, Screen.width / 8.5f);
        bribeviaLog = GameObject.Find("timuzlogo").guiTexture;
        bribeviaLog.pixelInset = new Rect(0f, 0f, Screen.width / 3.8f, Screen.width / 10);
        stuntmania = GameObject.Find("stuntmania").guiTexture;
        stuntmania.pixelInset = new Rect(0f, 0f, Screen.width / 6, Screen.width / 8);

        google = GameObject.Find("G+").guiTexture;
        google.pixelInset = new Rect(0f, 0f, Screen.width / 20, Screen.width / 20);
        web = GameObject.Find("web").guiTexture;
        web.pixelInset = new Rect(0f, 0f, Screen.width / 9f, Screen.width / 28f);
        mute = GameObject.Find("mute").guiTexture;
        mute.pixelInset = new Rect(0f, 0f, Screen.width / 10, Screen.width / 18);

        copyright = GameObject.Find("copyright").guiTexture;
        copyright.pixelInset = new Rect(0f, 0f, Screen.width / 4, Screen.width / 60);

        resetbutton = GameObject.Find("reset").guiTexture;
        resetbutton.pixelInset = new Rect(0f, 0f, Screen.width / 10, Screen.width / 18);
        ShareonFB = GameObject.Find("FB").guiTexture;
        ShareonFB.pixelInset = new Rect(0f, 0f, Screen.width / 20, Screen.width / 20);
        homebtn = GameObject.Find("home").guiTexture;
        homebtn.pixelInset = new Rect(0f, 0f, Screen.width / 10, Screen.width / 18);
        twit = GameObject.Find("twitter").guiTexture;
        twit.pixelInset = new Rect(0f, 0f, Screen.width / 20, Screen.width / 20);
        // Fades start at delays of 0, 0.8, 1, 1.2, 1.4 and 1.8 seconds, each lasting half a second
        // with a cubic ease-in.
        iTween.FadeTo(settingsBg.gameObject, iTween.Hash("alpha", 1, "time", 0.5, "delay", 0, "easetype", "easeincubic"));

        iTween.FadeTo(stuntmania.gameObject, iTween.Hash("alpha", 1, "time", 0.5, "delay", 0.8, "easetype", "easeincubic"));
        iTween.FadeTo(production.gameObject, iTween.Hash("alpha", 1, "time", 0.5, "delay", 1, "easetype", "easeincubic"));
        iTween.FadeTo(bribeviaLog.gameObject, iTween.Hash("alpha", 1, "time", 0.5, "delay", 1.2, "easetype", "easeincubic"));
        iTween.FadeTo(copyright.gameObject, iTween.Hash("alpha", 1, "time", 0.5, "delay", 1.4, "easetype", "easeincubic"));
        iTween.FadeTo(web.gameObject, iTween.Hash("alpha", 1, "time", 0.5, "delay", 1.8, "easetype", "easeincubic"));

        // Only y changes, which for a GUITexture is a viewport fraction. Each slide takes one
        // second with an elastic overshoot, staggered from 2 to 3.1 seconds.
        iTween.MoveTo(resetbutton.gameObject, iTween.Hash("y", _resetButtonPos.y, "time", 1, "delay", 2, "easetype", "easeOutElastic"));
        iTween.MoveTo(mute.gameObject, iTween.Hash("y", _mutePos.y, "time", 1, "delay", 2.2, "easetype", "easeOutElastic"));
        iTween.MoveTo(homebtn.gameObject, iTween.Hash("y", _homeBtnPos.y, "time", 1, "delay", 2.4, "easetype", "easeOutElastic"));

        iTween.MoveTo(mGamesBtn.gameObject, iTween.Hash("y", _mGamesPos.y, "time", 1, "delay", 2.6, "easetype", "easeOutElastic"));
        iTween.MoveTo(ShareonFB.gameObject, iTween.Hash("y", _fbPos.y, "time", 1, "delay", 2.7, "easetype", "easeOutElastic"));
        iTween.MoveTo(google.gameObject, iTween.Hash("y", _googlePos.y, "time", 1, "delay", 2.9, "easetype", "easeOutElastic"));
        iTween.MoveTo(twit.gameObject, iTween.Hash("y", _twitPos.y, "time", 1, "delay", 3.1, "easetype", "easeOutElastic"));



    }
    void Update()
    {
        // GetMouseButton is true on every frame the button stays down, so a long press repeats
        // MovementControl each frame.
        if (Input.GetMouseButton(0))
        {
            MovementControl(Input.mousePosition);
        }
    }
    void MovementControl(Vector2 position)
    {

        if (resetbutton.GetScreenRect().Contains(position))
        {

            // A touch on reset erases the saved progress.
            print(":::resetrttt");
            // Runs again on every frame of the press, and DeleteAll removes every PlayerPrefs key.
            PlayerPrefs.DeleteAll();
        }
        if (homebtn.GetScreenRect().Contains(position))
        {
            // The tint is set just before the Menu scene load is requested.
            homebtn.guiTexture.color = selectedOverColor;
            Application.LoadLevel("Menu");
        }
    }

}
