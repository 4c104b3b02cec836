using UnityEngine;
using System;

/// <summary>
/// Drives the truck-selection scene: slides the row of truck models left or right, and handles the
/// home, more games and unlock-all buttons.
/// </summary>
public class SelectCar : MonoBehaviour
{
	
	/// <summary>
	/// The clickCount variable is used to select the car for the game, for the Car is selected by the variable (clickCount)
	/// </summary>
	public static int clickCount = 0;
	
	
	/// <summary>
	/// The homebtn, UnlockAllTrucks, mGames, title are of type GUITexture. These are used for the GUITexture of HomeButton, UnlockAllTrucks, More Games Button, Game Title
	/// </summary>
	private GUITexture homebtn,UnlockAllTrucks,mGames,title;
	
	
	private GameObject basecircle;
	
	private float buttonwidth,buttonheight;
	
	
	private float pageres;
	
	
	private float minscreen;
	/// <summary>
	/// The _inittitlepos of type vector3. This variable is used as default position of Title for initial position i.e. for animation when the scene begins.
	/// </summary>
	private Vector3 _inittitlepos = new Vector3(0.17f, 2F, 0) ;
	
	
	/// <summary>
	/// The _titlepos of type vector3. This variable is used as final position of Title for final position i.e. for animation.
	/// </summary>
	private Vector3 _titlepos = new Vector3(0.17f,0.8F, 0);
	
	
	/// <summary>
	/// The _initPopuppos of type vector3. This variable is used as default position of Available Car for initial position i.e. for animation.
	/// </summary>
	private Vector3 _initPopuppos = new Vector3(-1F, 0.07f, 1F);
	
	
	/// <summary>
	/// The _initstorepos of type vector3. This variable is used as default position of Store button for initial position i.e. for animation when the scene begins.
	/// </summary>
	private Vector3 _initstorepos = new Vector3(3.5F,0.02f,1F);
	
	
	/// <summary>
	/// The _homepos of type vector3. This variable is used as final position of Home button for final position i.e. for animation.
	/// </summary>
	private Vector3 _homepos = new Vector3(0.1f,0.05F,1F);
	
	
	/// <summary>
	/// The _storepos of type vector3. This variable is used as final position of Store button for final position i.e. for animation.
	/// </summary>
	private Vector3 _storepos =new Vector3(0.63F,0f,1F);
	
	int increase = 30;
	
	/// <summary>
	/// The hit of type raycasthit. This variable is used to check the hitting with game objects through ray.
	/// </summary>
	private RaycastHit hit=new RaycastHit();
	
	
	/// <summary>
	/// The ray of type ray. This variable is used to cast a ray from the mouse position into the scene.
	/// </summary>
	private Ray ray=new Ray();	
	
	
	/// <summary>
	/// The totalBikes variable will count the total number of bikes.
	/// </summary>
	int totalBikes = 7;
	public string selectedCar;
	
	float[] num = new float[4];
	
	/// <summary>
	/// The Bikes gameobject. This variable is used for retrieving the Bikes(3D Models) and animating them to right or left depending on the user-interaction.
	/// </summary>
	public GameObject Bikes;

	public Color selectedOverColor;	
	
	/// <summary>
	/// The prev is GUIStyle. This variable is the style of the previous button.
	/// </summary>
	public GUIStyle prev;
	
	/// <summary>
	/// The next is GUIStyle. This variable is the style of the next button.
	/// </summary>
	public GUIStyle next;
	
	public int p;
	public int q;
	
	public int r;

	public int s;

	
	private float increment;

	int[] numbers = new int[] { 1000, 2000, 3000, 4000, 5000, 6000, 7000, 8000, 9000, 10000, 12000,15000,20000 };
	
	// Use this for initialization
	void Start ()
	{
		#region This calculation is for the retina support.
		homebtn=GameObject.Find("home").guiTexture;
		// buttoncalculations sets guiControl.ydashval and zval from this texture's inset, measured
		// against 1280x480. Each call overwrites them, so it must come right before the Rect that
		// reads them.
		guiControl.buttoncalculations(homebtn.gameObject.guiTexture.pixelInset.width,homebtn.gameObject.guiTexture.pixelInset.height,1280f,480f);
		homebtn.pixelInset           = new Rect(0,0,Screen.width/guiControl.ydashval,Screen.width/guiControl.zval);		
		UnlockAllTrucks=GameObject.Find("UnlockAllTrucks").guiTexture;
		guiControl.buttoncalculations(UnlockAllTrucks.gameObject.guiTexture.pixelInset.width,UnlockAllTrucks.gameObject.guiTexture.pixelInset.height,1280f,480f);
		UnlockAllTrucks.pixelInset = new Rect(0,0,Screen.width/guiControl.ydashval,Screen.width/guiControl.zval);
		
		// The unlock button hides only when trucks 2 to 7 all hold "true". A missing key or any
		// other value keeps it visible.
		if (PlayerPrefs.GetString (gameEnum.Truck2UnLocked) == "true" && PlayerPrefs.GetString (gameEnum.Truck3UnLocked)=="true" && PlayerPrefs.GetString (gameEnum.Truck4UnLocked)=="true" && PlayerPrefs.GetString (gameEnum.Truck5UnLocked)=="true" && PlayerPrefs.GetString (gameEnum.Truck6UnLocked)=="true" && PlayerPrefs.GetString (gameEnum.Truck7UnLocked)=="true" && UnlockAllTrucks.gameObject.activeInHierarchy) {
			UnlockAllTrucks.gameObject.SetActive(false);

		}
		
		#endregion
		iTween.MoveTo(homebtn.gameObject, iTween.Hash("z", _homepos.z, "x", _homepos.x, "y", _homepos.y, "time", 0.5, "delay", 0.5 ,"easetype", "easeOutQuint"));
		iTween.MoveTo(UnlockAllTrucks.gameObject, iTween.Hash("y", 0.05f, "time", 0.5, "delay", 0.5 ,"easetype", "easeOutQuint"));
		basecircle =GameObject.Find("basecircle");
		
		mGames=GameObject.Find("mgames").guiTexture;
		mGames.pixelInset=new Rect(0,0,(Screen.width/9),(Screen.width/9));
		
		title=GameObject.Find("title").guiTexture;
		title=GameObject.Find("title").guiTexture;
		// Starts the title at y = 2, above the visible area, so the tween below can drop it to
		// 0.8.
		title.transform.position=_inittitlepos;
		guiControl.buttoncalculations(title.gameObject.guiTexture.pixelInset.width,title.gameObject.guiTexture.pixelInset.height,1280f,480f);
		title.pixelInset           = new Rect(0,0,Screen.width/guiControl.ydashval,Screen.width/guiControl.zval);
		// The title's 0.2 s delay makes it land before the home and unlock buttons, which wait 0.5
		// s.
		iTween.MoveTo(title.gameObject,iTween.Hash("z",_titlepos.z , "x",_titlepos.x ,"y", _titlepos.y, "time", 0.5,"delay",0.2f ,"easetype", "easeOutQuint"));
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetMouseButtonDown (0)) {
			ray=Camera.main.ScreenPointToRay(Input.mousePosition);
			// Only colliders within 7 units of the camera count as hits.
			if(Physics.Raycast(ray,out hit, 7))
			{
				if(hit.transform.name=="nxt")
				{
                    if (clickCount < totalBikes)
                    {
						GameObject.Find ("ButtonclickSound").audio.Play ();
                        clickCount++;
                        iTween.MoveTo(Bikes, iTween.Hash("x", clickCount * -increase, "time", 0.5f));

                    }
					
				}
                if (hit.transform.name == "prev" && clickCount > 0)
                {
					GameObject.Find ("ButtonclickSound").audio.Play ();
					clickCount--;
                    if (clickCount < 1)
                    {
                        iTween.MoveTo(Bikes, iTween.Hash("x", (clickCount * increase), "time", 0.1));
                    }
                    else
                    {
                        iTween.MoveTo(Bikes, iTween.Hash("x", Bikes.transform.position.x + increase, "time", 0.1));
                    }

                }


			}
		}
		// The GUITexture buttons act on release, not on press.
		if (Input.GetMouseButtonUp(0))
        {			MovementControl(Input.mousePosition);
		}
	}
	
	private void MovementControl(Vector2 position)
	{
		if (homebtn.GetScreenRect().Contains(position))
		{
			Application.LoadLevel("menu");	
			
		}

		if (UnlockAllTrucks.GetScreenRect().Contains(position))
		{
			print("unlock all trucks");
			// This class hides the unlock button only in Start, so it stays visible after a
			// purchase until the scene loads again.
			GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[1]);
		}
		if (mGames.GetScreenRect().Contains(position)){
			GameObject.Find("ButtonclickSound").audio.Play ();
			GameConfigs2015.moreGames();
		}
	}
	
	void OnGUI(){
		// Called before any GUI.Button, so the fixed pixel rectangles below are drawn under this
		// scale.
		selectlevel.setGUIScale();
        if (clickCount <= 5) {
			// Shown only while clickCount is 5 or less.
			if(GUI.Button(new Rect(1125,360,109,229),string.Empty , next) == true){
					
					clickCount++;
                    // Wraps back to the first truck once clickCount reaches totalBikes.
                    if (clickCount >= totalBikes)
                    {
                        clickCount = 0;
                    }
				// Absolute target: for clickCount 3 and increase 30, the row moves to x = -90.
				iTween.MoveTo(Bikes, iTween.Hash("x", clickCount * -increase, "time", 0.5f, "onComplete", "RotateON", "onCompleteTarget", gameObject));
			}
		}
		// Shown only while clickCount is above 0, so this button cannot push the index below 0.
		if(clickCount > 0){
			
			if(GUI.Button(new Rect(50,360,109,229),"\t" , prev) == true){
				if(increment <= -360)
				{
						increment = 0;
				}
				
					clickCount--;
                    if (clickCount < 1)
                    {
                        // At index 0 this snaps the row back to x = 0 instead of moving by one
                        // step.
                        iTween.MoveTo(Bikes, iTween.Hash("x", clickCount * increase, "time", 0.5));
                    }
                    else
                    {
                        // Relative step: moves the row 30 units right from wherever it currently
                        // is.
                        iTween.MoveTo(Bikes, iTween.Hash("x", Bikes.transform.position.x + increase, "time", 0.5f));
                    }
			}
		}

	}
	public void RotateON()
	{
	}

}
