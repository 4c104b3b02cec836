/*
 * When an object named "truck" hits this one, hides every renderer under it, places and plays
 * blastEffect at its position and starts a coroutine that waits three seconds. Start clears
 * Drag2.truckblast.
 */
using UnityEngine;
using System.Collections;

public class Landmite : MonoBehaviour {

public Transform blastEffect;

	// Use this for initialization
	void Start () {
		Drag2.truckblast = false;
	}
	void OnCollisionEnter (Collision col){
				print ("col game" + col.gameObject.name);
				if (col.gameObject.name == "truck") {
			Transform[] child =gameObject.GetComponentsInChildren<Transform> ();
			foreach (Transform children in child) {
		
				children.transform.renderer.enabled = false;
				print (children .name +"...");
			}
						blastEffect.gameObject.SetActive (true);
						blastEffect.particleSystem.Play ();
						blastEffect.transform.position = transform.position; 
						StartCoroutine (delay ());
				}
		}
	
	IEnumerator delay()
	{
		yield return new WaitForSeconds(3);
	}

}
