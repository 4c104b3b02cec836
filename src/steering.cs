using UnityEngine;
/// <summary>
/// Draws a texture as an on-screen wheel the player drags to turn; the drag angle is published in
/// the static angle, in degrees.
/// </summary>
public class steering:MonoBehaviour{
	public Texture2D texture;
	public Vector2 size = new Vector2(128,128);
	private Vector2 pos = new Vector2(0,0);
	private Rect rect; // Screen space rect that defines the texture's size and position
	private Vector2 pivot; // in screen space 
	public static float angle = 0;
	private bool rotating = false; // if true, texture is being rotated
	private float initialMouseAngle; // used to rotate from current angle
	private bool nowLerp = false; // used for lerping from curret to zero angle

	//----------------------------------------
	void Start () {
		UpdateSettings();
	}


	//----------------------------------------
	private void UpdateSettings()
	{

		// Local position is read as GUI screen pixels measured from the top-left, so the object
		// must be placed in pixel units.
		pos = new Vector2(this.transform.localPosition.x, this.transform.localPosition.y);
		
		// Make rect
		rect = new Rect(
			pos.x - size.x * 0.5f,
			pos.y - size.y * 0.5f,
			size.x,
			size.y);
		
		
		// Calc pivot
		pivot = new Vector2(rect.xMin + rect.width * 0.5f, rect.yMin + rect.height * 0.5f);
	}
	//----------------------------------------
	private void OnGUI()
	{
		// In the editor the rect is rebuilt every GUI pass so moving the object or changing size
		// shows at once; builds keep the rect from Start.
		if(Application.isEditor)
		{
			UpdateSettings();//====for editor.
		}
		
		// Get mouse position in screen coordinates
		Vector2 mousePosScreenSpace = Input.mousePosition;		
		// Input.mousePosition has its origin at the bottom-left while GUI rects start at the
		// top-left; with height 480, a mouse y of 400 becomes 80.
		mousePosScreenSpace.y = Screen.height - mousePosScreenSpace.y; // flip Y to keep mouse position and rect in same space
		
		
		// Test and setup rotation
		if(Input.GetMouseButtonDown(0) &&  rect.Contains(mousePosScreenSpace)) //check if mouse is inside
		{
			Vector2 mouseOffset = mousePosScreenSpace - pivot;
			// Subtracting the current angle makes the drag continue from where the wheel already
			// is rather than jumping to the pointer direction.
			initialMouseAngle = Mathf.Atan2(mouseOffset.y,mouseOffset.x) - angle * Mathf.Deg2Rad;
			rotating = true;
		}
		else if(Input.GetMouseButton(0) && rotating)
		{
			// If mouse is being dragged, calc rotation
			Vector2 mouseOffset = mousePosScreenSpace - pivot;
			// Atan2 is in radians and RotateAroundPivot wants degrees. The result is not clamped,
			// and crossing the left side of the pivot can jump by 360.
			angle = (Mathf.Atan2(mouseOffset.y,mouseOffset.x) - initialMouseAngle) * Mathf.Rad2Deg;
			print("value of angle"+angle);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			// On release the wheel snaps back to 0.1 degrees at once, not lerped, so steering
			// input returns to near-centre.
			angle = 0.1f;
			rotating = false;	
		}
		
		
		// Back up default GUI matrix
		Matrix4x4 backupMatrix = GUI.matrix;	
		
		// Rotate around pivot
		GUIUtility.RotateAroundPivot(angle, pivot );
		
		// Draw the texture at the rect position
		GUI.DrawTexture(rect, texture);
		
		// Restore GUI matrix
		GUI.matrix = backupMatrix;
	}
	//----------------------------------------
	void Update () {
		
	}
}
