/*
 * Places a wheel mesh on its WheelCollider each frame, then spins and steers it from the
 * collider's rpm and steer angle.
 */
using UnityEngine;

public class wheelalign : MonoBehaviour {
		
	private float rotationvalue = 0.0f;
	public WheelCollider corresponding;
	// Use this for initialization
	void Start () 
	{		
	}
	
	// Update is called once per frame
	void Update () 
	{
		RaycastHit hit;
		Vector3 position = corresponding.transform.TransformPoint(corresponding.center);
		  
		// A ray cast down from the collider centre, as long as suspension plus radius, finds the
		// ground; on a hit the wheel sits one radius above it, otherwise at full suspension drop.
		if (Physics.Raycast(position, -corresponding.transform.up, out hit,corresponding.suspensionDistance + corresponding.radius))
		{
			transform.position = hit.point + (corresponding.transform.up * corresponding.radius);
		}
		else
		{
			transform.position = position - (corresponding.transform.up * corresponding.suspensionDistance);
		}

		// rpm times 360 degrees over 60 seconds is 6 degrees per second per rpm, so 100 rpm turns
		// 600 degrees a second.
		rotationvalue += corresponding.rpm * 6 * Time.deltaTime;
		transform.rotation = corresponding.transform.rotation * Quaternion.Euler(rotationvalue, corresponding.steerAngle, 0);
	}
	void OnCollisionEnter(Collision col)
    {
        if(col.gameObject)
        {
            col.transform.parent=transform;
        }
    }
}
