/*
 * Builds a settings screen from named GUITextures. Start finds each texture, sizes its pixel inset
 * for the screen, and slides it with iTween to a viewport position after a staggered delay. Update
 * hit-tests each left-button press against the buttons' screen rectangles. Home returns to the
 * "menu" scene, while selnedex and fb only play the click sound.
 */
using UnityEngine;

public class settingsnew : MonoBehaviour
{
	GUITexture main_bg;
	GUITexture background;
	GUITexture home;
	GUITexture facebook;
	GUITexture timuzlogo;
	GUITexture mute;
	GUITexture title;
	GUITexture selnedex;
	GUITexture promocode;
	GUITexture gplus;
	private float buttonwidth;
	private float buttonheight;
	private float pageres;
	private float minscreen;
	public static bool mgamesclicked;
	/// <summary>
	/// Targets are in viewport units, where x and y are fractions of the screen from its lower left
	/// and z orders GUITextures, with larger values drawn on top.
	/// </summary>
	Vector3 _titlePos=new Vector3(0.22f,0.72f,1);
	Vector3 _inittitlepos=new Vector3(-0.4f,0.785f,0);
	Vector3 _homepos=new Vector3(0.88f,0.82f,1);
	Vector3 _gpluspos=new Vector3(0.06f,0.3f,1);
	Vector3 _mgamespos=new Vector3(0.7f,0.03f,1);
	Vector3 _promocodepos=new Vector3(0.4f,0.03f,1);
	Vector3 _mutepos=new Vector3(0.1f,0.03f,1);
	Vector3 _fbpos=new Vector3(0.1f,0.45f,1);
	Vector3 _logopos=new Vector3(0.12f,0.12f,2);
	void Start ()
	{	
		main_bg=GameObject.Find("MainBG").guiTexture;
		// The full-screen backdrop is stretched to the exact screen size instead of being scaled
		// from its authored size.
		main_bg.pixelInset=new Rect(0,0,Screen.width,Screen.height);
		background=GameObject.Find("BG").guiTexture;
		// scaledRect is given each texture's authored inset width and height, so those values must
		// already be set on the object.
		background.pixelInset =menu.scaledRect (0, 0, background.gameObject.guiTexture.pixelInset.width, background.gameObject.guiTexture.pixelInset.height);
		timuzlogo=GameObject.Find("timuzlogo").guiTexture;
		timuzlogo.pixelInset = menu.scaledRect (0, 0, timuzlogo.gameObject.guiTexture.pixelInset.width, timuzlogo.gameObject.guiTexture.pixelInset.height);
		title=GameObject.Find("title").guiTexture;
		title.pixelInset =menu.scaledRect (0, 0, title.gameObject.guiTexture.pixelInset.width, title.gameObject.guiTexture.pixelInset.height);
		mute =GameObject.Find("mute").guiTexture;
		mute.pixelInset =menu.scaledRect (0, 0, mute.gameObject.guiTexture.pixelInset.width, mute.gameObject.guiTexture.pixelInset.height);
		home =GameObject.Find("home").guiTexture;
		home.pixelInset =menu.scaledRect (0, 0, home.gameObject.guiTexture.pixelInset.width, home.gameObject.guiTexture.pixelInset.height);
		facebook =GameObject.Find("fb").guiTexture;
		guiControl.buttoncalculations(facebook.gameObject.guiTexture.pixelInset.width,facebook.gameObject.guiTexture.pixelInset.height,1280, 480);
	
		// The next line reads ydashval and zval from guiControl, so buttoncalculations runs first
		// with this button's size and a 1280 by 480 reference.
		facebook.pixelInset=new Rect(0,0, Screen.width/guiControl.ydashval,Screen.width/guiControl.zval);
		selnedex =GameObject.Find("selnedex").guiTexture;
		selnedex.pixelInset =menu.scaledRect (0, 0, selnedex.gameObject.guiTexture.pixelInset.width, selnedex.gameObject.guiTexture.pixelInset.height);
		promocode =GameObject.Find("promocode").guiTexture;
		promocode.pixelInset =menu.scaledRect (0, 0, promocode.gameObject.guiTexture.pixelInset.width, promocode.gameObject.guiTexture.pixelInset.height);
		gplus =GameObject.Find("gplus").guiTexture;
		// Uses integer division on the screen width, so a screen 1280 px wide gives a 98 by 91 px
		// button.
		gplus.pixelInset=new Rect(0,0, Screen.width/13,Screen.width/14);
		
		// The delays stagger the entrance: the logo moves at 0.5 s, most buttons at 1 s and the
		// title last at 1.3 s.
		iTween.MoveTo(title.gameObject, iTween.Hash("x", _titlePos.x, "y", _titlePos.y, "time",0.5,"delay",1.3));
		iTween.MoveTo(timuzlogo.gameObject, iTween.Hash("x", _logopos.x, "y", _logopos.y,"z", _logopos.z, "time",0.5,"delay",0.5));
		iTween.MoveTo(home.gameObject, iTween.Hash("x", _homepos.x, "y", _homepos.y,"z", _homepos.z, "time",0.5,"delay",1));
		iTween.MoveTo(facebook.gameObject, iTween.Hash("x", _fbpos.x, "y", _fbpos.y,"z", _fbpos.z,"time",0.75,"delay",1,"easetype","easeOutQuint"));
		// The selnedex button is moved to the _mgamespos slot.
		iTween.MoveTo(selnedex.gameObject, iTween.Hash("x", _mgamespos.x, "y", _mgamespos.y,"z", _mgamespos.z,"time",1,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(promocode.gameObject, iTween.Hash("x", _promocodepos.x, "y", _promocodepos.y,"z", _promocodepos.z,"time",1,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(mute.gameObject, iTween.Hash("x", _mutepos.x, "y", _mutepos.y,"z", _mutepos.z,"time",1,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(gplus.gameObject, iTween.Hash("x", _gpluspos.x, "y", _gpluspos.y,"z", _gpluspos.z,"time",1,"delay",1));
		
	}
	void fbShareSuccess(){
		Debug.Log ("Shared Successfully");
	}
	
	
	
	void Update()
	{
		if(Input.GetMouseButtonDown(0))
		{
			// Input.mousePosition is a Vector3 that converts to Vector2 by dropping z. It and
			// GetScreenRect both measure pixels from the lower left.
			MovementControl(Input.mousePosition);	
		}
	}
	void MovementControl( Vector2 position )
	{
		// Each check is a separate if, so a press inside overlapping rectangles triggers every
		// matching button.
		if (home.GetScreenRect().Contains(position))
		{
			GameObject.Find("ButtonclickSound").audio.Play();
			Application.LoadLevel("menu");
		}
		if (selnedex.GetScreenRect().Contains(position))
		{
			GameObject.Find("ButtonclickSound").audio.Play();
		}
		if (promocode.GetScreenRect().Contains(position))
		{
		}
		
		if (facebook.GetScreenRect().Contains(position))
		{
			GameObject.Find("ButtonclickSound").audio.Play();
			print ("Can Share now");
		}
		
	}
	
}
