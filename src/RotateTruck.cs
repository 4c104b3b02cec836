using UnityEngine;

public class RotateTruck:MonoBehaviour
{
	


	// Use this for initialization
	public RotateTruck()
	{
	}
	void Update()
	{
		
		// The spin is a fixed 0.5 degrees per frame, so its speed follows the frame rate.
		transform.Rotate(new Vector3(0, 0.5f, 0));
	}
}
