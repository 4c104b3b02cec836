/*
 * Lets the player drag this object with the mouse while keeping its screen depth, and keeps a
 * static ishit flag based on what the object collides with.
 */
using UnityEngine;
 
 public class Drag : MonoBehaviour
 {
 
 private	Vector3 point;
 	private	Vector3 offsetval;
	private GameObject obj;
	public static bool ishit = true;
	
	void Start()
	{
	}
 	 void Update()
 {
 
 }
 
 void OnMouseDown()
 {
  
	  // Records the object's screen-space depth on press, so OnMouseDrag can convert the mouse
	  // position back to world space at that depth.
	  point= Camera.main.WorldToScreenPoint(gameObject.transform.position);
	  offsetval = gameObject.transform.position- Camera.main.WorldToScreenPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,point.z));
 
 }
 
 void OnMouseDrag()
 {
	
  Vector3 pos = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, point.z);
  
 // Converting at the stored depth keeps the object at the same distance from the camera while it
 // follows the cursor.
 pos = Camera.main.ScreenToWorldPoint (pos);
  gameObject.transform.position = pos;
 
 }
 void OnCollisionEnter(Collision col1)
{
	// ishit is static, so every Drag instance shares it. It becomes true after hitting "truck" or
	// "base" and false after hitting "platform". Any other name leaves it unchanged.
	if(col1.gameObject.name == "truck" || col1.gameObject.name == "base")
	{
	ishit = true;
	
	}
	if(col1.gameObject.name == "platform")
	{
	ishit = false;	
	
	}
   }
}
