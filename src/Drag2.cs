/*
 * Lets the player drag this rigidbody with the mouse or a touch, and blows it up when it hits
 * certain named surfaces. OnMouseDown does nothing while JControlledCar.disableLoadDrag is set.
 * Otherwise it records the pointer, turns gravity off and may freeze rotation. Update then moves
 * the body by the pointer's change each frame while the game is not paused, until OnMouseUp or an
 * ended touch stops the drag. A blast hides every renderer, shows blastEffect and calls
 * JControlledCar.LevelFail three seconds later. The static flags truckblast, dragStops and onbase
 * are shared with other scripts.
 */
using UnityEngine;
using System.Collections;

public class Drag2 : MonoBehaviour {

	public Transform blastEffect;
	/// <summary>
	/// Static, so Landmite.Start clears it as well as Start here; once it is true, any later
	/// collision of this object sets off the blast.
	/// </summary>
	public static bool truckblast = false;
	public GameObject objToHide;

	GameObject camera ;
	
	public float addHeightWhenClicked;
	public int normalCollisionCount = 1;
	public float moveLimit = 0.1f;
	public float collisionMoveFactor = 0.01f;
	public bool freezeRotationOnDrag = true;
	public Camera cam;
	Rigidbody myRigidbody;
	Transform myTransform;
	bool canMove;
	public static bool ishit1=true;
	public static bool dragStops = false;

	private GameObject pause;
	float yPos;
	bool gravitySetting;
	bool freezeRotationSetting;
	float sqrMoveLimit;
	int collisionCount;

	Transform camTransform;
	float zoffset;
	float yoffset;

	static public bool onbase;

	void OnCollisionEnter(Collision col1){

			print (" " + col1.gameObject.name);
			if (col1.gameObject.name == "platform" || col1.gameObject.name == "ground" 
		       || col1.gameObject.name == "road"|| col1.gameObject.name =="DummyfootPathCollider" || col1.gameObject.name =="speedbraker" ||truckblast)
			{
				
				blastEffect.gameObject.SetActive (true);
				blastEffect.position = transform.position;
			// GetComponentsInChildren includes this object's own Transform, so the root's renderer
			// is hidden along with every child's.
			Transform[] child =gameObject.GetComponentsInChildren<Transform> ();
			foreach (Transform children in child) {
				
				children.transform.renderer.enabled = false;

			}
				truckblast = true;
				// The coroutine is started by its name as a string, so renaming delayToLevelFail
				// breaks this call without a compile error.
				StartCoroutine ("delayToLevelFail");


			}
			print (col1.gameObject.name + "coll");
	}
	
	
	IEnumerator delayToLevelFail()
	{
		yield return new WaitForSeconds (3);
		JControlledCar.LevelFail ();
	}
	// Use this for initialization
	void Start () {
		truckblast = false;
		blastEffect.gameObject.SetActive (false);
		onbase = false;
		myRigidbody = rigidbody;
		// OnMouseUp restores these, also after a press that OnMouseDown ignored.
		gravitySetting = myRigidbody.useGravity;
		freezeRotationSetting = myRigidbody.freezeRotation;
		myTransform = this.transform;
		if(!cam){
			cam = Camera.main;
		}
		if(!cam){
			Debug.LogError("Can't find camera tagged MainCamera");
			return;
		}

		camTransform = cam.transform;
		sqrMoveLimit = moveLimit * moveLimit;
		pause =GameObject.Find ("pausescreen");
	}
	
	void OnMouseDown(){
		if (!JControlledCar.disableLoadDrag) {
						canMove = true;
				
						// Only the x and y of this screen position are used later; the z is
						// carried along but cancels out in the subtraction.
						offset1 = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, transform.position.z);
				
						gravitySetting = myRigidbody.useGravity;
						freezeRotationSetting = myRigidbody.freezeRotation;
				
						myRigidbody.useGravity = false;
						myRigidbody.freezeRotation = freezeRotationOnDrag;
						// Saved so that OnMouseUp can place the body relative to this height if
						// gravity stays off after release.
						yPos = myTransform.position.y;
				}
	}
	
	void OnMouseUp(){
		dragStops = true;
		canMove = false;
		myRigidbody.useGravity = gravitySetting;
		myRigidbody.freezeRotation = freezeRotationSetting;
		
		if(!myRigidbody.useGravity){
			Vector3 pos = myTransform.position;
			// For example, yPos 2 and addHeightWhenClicked 0.5 put the body at y 1.5.
			pos.y = yPos  - addHeightWhenClicked;
			myTransform.position = pos;
			
		}
		  


	}
	
	Vector3 offset1;
	Vector3 offset2;
	void OnCollisionEnter(){
		collisionCount++;
	}
	
	void OnCollisionExit(){
		collisionCount--;
	}
	
	// Update is called once per frame
	void Update () {

		if (!JControlledCar.ispaused) {


						if (!canMove)
								return;

						// Zeroing both velocities each frame keeps physics from carrying the body
						// away while it is being placed by hand.
						myRigidbody.velocity = Vector3.zero;
						myRigidbody.angularVelocity = Vector3.zero;
						Vector3 offset2 = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, transform.position.z);
						Vector3 FPoffset = offset2 - offset1;
						
						// Screen y moves world y, and screen x moves world z with the sign
						// flipped, both scaled by 0.05; a pointer moving 20 px right and 10 px up
						// shifts the body by y +0.5 and z -1.0.
						rigidbody.position = rigidbody.position + new Vector3 (0, FPoffset.y * 0.05f, FPoffset.x * -0.05f);
						offset1 = offset2;
				
						// An ended touch sets the same two flags as OnMouseUp.
						foreach (Touch mtouch in Input.touches) {
								if (mtouch.phase == TouchPhase.Ended) {
										dragStops = true;
										canMove = false;
								}
						}
				}
		}
}
