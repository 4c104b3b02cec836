/*
 * Draws a texture rotated by a steering angle that follows touch drags around the centre of a
 * rectangle, and sets static accelerate, brake and reverse flags from touches that land on named
 * colliders. OnGUI updates the static angle from the touch phases and draws the rotated texture;
 * Update clears the flags when the screen is untouched and otherwise raycasts each touch from the
 * main camera. The rectangle and its pivot come from the object's local position.
 */
using UnityEngine;

public class multi : MonoBehaviour {

	public Vector2 size = new Vector2(128, 128);
	public Texture2D texture;
	private Vector2 pos = new Vector2(0,0);
	public static float angle;
	private Rect rect;
	private Vector2 pivot;
	
	public Vector2 guiMouse;
	private bool rotating;
	private float initialMouseAngle;
	private bool istouch;
	public static bool isacc;
	public static bool isbrak;
	public static bool isrev;
	
	public static float tiltvalue = 0;
	void Start()
	{
		
		UpdateSettings();
		
	}
	
	void UpdateSettings()
	{
	pos = new Vector2(transform.localPosition.x, transform.localPosition.y);
    // Centres the rectangle on pos; for pos (200,300) and size 128x128 the rect is
    // (136,236,128,128) and the pivot is (200,300).
    rect = new Rect(pos.x - (size.x * 0.5f), pos.y - (size.y * 0.5f), size.x, size.y);
    pivot = new Vector2 (rect.xMin + (rect.width * 0.5f), rect.yMin + (rect.height * 0.5f));
		
	}

	void OnGUI()
	{
	if(Application.isEditor)
	{
	UpdateSettings();
}
		
		foreach (Touch touch in Input.touches) {
						if (touch.phase == TouchPhase.Began) {
								if (guiTexture.GetScreenRect ().Contains (touch.position)) {
										Vector2 guiMouse = touch.position;
										// Touch positions count y upward from the bottom, while
										// GUI coordinates count it downward, so y is flipped
										// before comparing with the pivot.
										guiMouse.y = Screen.height - guiMouse.y;
										Vector2 mouseDifference = guiMouse - pivot;
										// Subtracting the current angle keeps the texture from
										// jumping: at angle 30° with a touch at 90° from the
										// pivot, the offset is 60°, so dragging to 120° gives
										// angle 60°.
										initialMouseAngle = Mathf.Atan2 (mouseDifference.y, mouseDifference.x) - angle * Mathf.Deg2Rad;
										rotating = true;
								}
						} else if (touch.phase == TouchPhase.Moved && rotating) {	
				guiMouse = new Vector2 (touch.position.x, Screen.height - touch.position.y);

				Vector2 mouseDifference = guiMouse - pivot;
				
				//use arctan to calculate the angle, and convert it to degrees
				angle = (Mathf.Atan2(mouseDifference.y, mouseDifference.x) - initialMouseAngle) * Mathf.Rad2Deg;
				print ("value of angle" + angle);	
			} else if (touch.phase == TouchPhase.Ended) {
				angle=0.1f;
				
				rotating = false;
			} 
				}
			
			// Saving and restoring GUI.matrix confines the rotation to this one texture.
			Matrix4x4 oldGUIMatrix = GUI.matrix;
			GUIUtility.RotateAroundPivot (angle, pivot);
			GUI.DrawTexture (rect, texture);
			GUI.matrix = oldGUIMatrix;
			}
			
	void Update() {
		// Flags are cleared only when no touch remains, so a flag set by an earlier touch stays
		// true while any finger is down.
		if (Input.touches.Length <= 0) {
			isacc= false;
			isbrak=false;
			isrev=false;
		} else {
			for (var i = 0; i < Input.touchCount; ++i) {


				
				RaycastHit hit;
				Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
				if (Physics.Raycast(ray, out hit)) {
					if(hit.collider.name=="Drive"){
						if(Input.GetTouch(i).phase == TouchPhase.Began){
							isacc = true;
						}
					}
				}
				if(hit.collider != null && hit.collider.name=="brake")
				{
					if(Input.GetTouch(i).phase == TouchPhase.Began){
					isbrak=true;
					}
				}
				// Gear sets reverse on any touch phase, while Drive and brake need a touch that
				// has just begun.
				if(hit.collider != null && hit.collider.name=="Gear")
				{
					isrev=true;
				}
			}
		}
	}
	
}
