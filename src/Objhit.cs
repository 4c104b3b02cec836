/*
 * On the first hit by an object named "platform" or "road_DeadPoint", sets the shared ispingpong
 * flag and lowers selectlevel.goodscount by one, never below zero; hitground makes later hits do
 * nothing.
 */
using UnityEngine;

public class Objhit : MonoBehaviour {

	private bool hitground=false;

	static public bool ispingpong = false;

	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision col){

		if (col.gameObject.name == "platform" || col.gameObject.name == "road_DeadPoint") {
			if (!hitground) {

				ispingpong = true;
				hitground = true;
				print ("gonee");

				selectlevel.goodscount--;

				if(selectlevel.goodscount <= 0){

					selectlevel.goodscount = 0;
					 
				} 
			}

		}
	}
}
