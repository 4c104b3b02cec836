using UnityEngine;

/// <summary>
/// Trigger that lets wpobstacle's obstacle move on along its waypoints once the truck enters it.
/// </summary>
public class moveCarNow : MonoBehaviour {

	public static bool startnow1;

	void Start () {
		startnow1 = false;
	}

	void OnTriggerEnter (Collider col) {
		if (col.gameObject.name == "truck") {
			startnow1 = true;
		}
	}
}
