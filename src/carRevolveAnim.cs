using UnityEngine;

public class carRevolveAnim : MonoBehaviour {

	public float z;
	public float y;
	
	// Update is called once per frame
	void Update () {
		// Rotates by y and z degrees on every frame, so spin speed follows the frame rate.
		transform.Rotate(new Vector3(0f,y,z));
	}
}
