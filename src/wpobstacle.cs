/*
 * Moves this object toward the current waypoint at speed units per second and publishes, through
 * the static tyrestop, whether it is heading for the second waypoint. It advances to the next
 * waypoint only after the wait coroutine has set isstart, while moveCarNow.startnow1 is true and
 * the object is named "obstacle". MoveTowards runs on every frame whether or not those hold. After
 * the last waypoint the index wraps to 0, and the component disables itself unless loop is set.
 */
using UnityEngine;
using System.Collections;

public class wpobstacle : MonoBehaviour {
	public static bool tyrestop;
	
	public Transform[] waypoints;
	public float waypointRadius = 1;
	public bool loop = false;
	public float speed = 2.0f;
	
	private Vector3 currentHeading;
	private Vector3 targetHeading;
	private int targetwaypoint = 0;
	
	private Transform _transform;
	private bool isstart;
	
	void  Start (){
		StartCoroutine (wait ());
		_transform = transform;
		targetwaypoint = 0;
		tyrestop = false;
		isstart = false;
	}
	
	void  Update (){
		if (isstart && moveCarNow.startnow1 && gameObject.transform.name == "obstacle" && Vector3.Distance (_transform.position, waypoints [targetwaypoint].position) <= waypointRadius) {

			targetwaypoint++;
			if (targetwaypoint >= waypoints.Length) {
				targetwaypoint = 0;
				if (!loop) {
					enabled = false;
				}
			}

		}
		// Time.deltaTime * speed caps each frame's step, so speed 2 at 0.02 s per frame moves at
		// most 0.04 units.
		_transform.position = Vector3.MoveTowards (_transform.position, waypoints [targetwaypoint].position, Time.deltaTime * speed);
		if (_transform.position == waypoints [waypoints.Length - 1].position) {
			print ("destination");
		}
		// tyrestop is true only while the target index is 1.
		if (targetwaypoint == 1) {
			tyrestop = true;
		} else {
			tyrestop = false;
		}
	}
	
	void  OnDrawGizmos (){
		if (waypoints == null)
			return;
		
		for (int cnt = 0; cnt < waypoints.Length; cnt++) {
			Gizmos.color = new Color (0.9f, 0.0f, 0.0f, 0.3f);
			Gizmos.DrawSphere (waypoints [cnt].position, waypointRadius);
			
			Gizmos.color = Color.red;
			
			Vector3 StartPos = waypoints [cnt].position;
			
			if (cnt > 0) {
				Vector3 EndPos = waypoints [cnt - 1].position;
				Gizmos.DrawLine (EndPos, StartPos);
			}
		}
	}
	IEnumerator wait()
	{
		// Even a zero-second wait resumes after this frame, so isstart is still false during the
		// first Update.
		yield return new WaitForSeconds (0);
		isstart = true;

	}

}
