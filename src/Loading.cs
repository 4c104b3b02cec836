/*
 * Shows a full-screen background with a spinning wheel while the level named by the static
 * levelName streams in, then loads that level after a one-second wait once streaming reports full
 * progress. levelName must be set before this scene starts, since nothing here assigns it. Update
 * advances the wheel's angle, and OnGUI draws the wheel rotated by that angle.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {

	private GUITexture main_bg;
	private GUITexture background;
	private Vector3 _Titletitlepos = new Vector3(0.37f,0.77f,0);
	private Vector3 _inittitlepos = new Vector3(-1.5f,0.75f,0);
	public Texture2D wheelTexture;
	public static string levelName = string.Empty;
	private Rect wheelPosition;
	private Vector2 wheelCenter, deltaPivot = Vector2.zero;
	private GUITexture loadingWheel;
	private GUITexture loadingtext;
	private float angle = 10.0f;
	void Start () {
		// The wheel is a square one seventh of the screen width, centred horizontally. At
		// 1280x720: side 182.86, x = 640 - 91 = 549, y = 225.
		wheelPosition = new Rect(Screen.width / 2 - Screen.width / 14, Screen.height / 3.2f, Screen.width / 7f, Screen.width / 7f);
		wheelCenter = new Vector2(wheelPosition.x + wheelPosition.width * 0.5f , Screen.height - wheelPosition.y - wheelPosition.height * 0.5f); 
		main_bg = GameObject.Find ("MainBG").guiTexture;
		main_bg.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
	}
	float min;
	// Update is called once per frame
	void Update () 
	{

		// Scaling by deltaTime keeps the spin at 100 degrees per second, whatever the frame rate.
		angle += 100.0f * Time.deltaTime;
		
		var progress = Application.GetStreamProgressForLevel(levelName);
		
		if( min <= progress )
		{
			min += ( 1f );
		}
		if( Application.GetStreamProgressForLevel(levelName) == 1f)
		{
			StartCoroutine(wait());
		}
	}
	void OnGUI ()
	{
		Matrix4x4 matrixBackup = GUI.matrix;
		// Rotation is about the wheel's own centre in GUI coordinates. The matrix is restored
		// afterwards, so only the wheel is rotated.
		GUIUtility.RotateAroundPivot(angle, wheelPosition.center);
		GUI.DrawTexture(wheelPosition, wheelTexture);
		GUI.matrix = matrixBackup;
	}
	IEnumerator wait()
	{
		yield return new WaitForSeconds(1f);
		Application.LoadLevel(levelName);
	}
}
