using UnityEngine;

public class RainCreator : MonoBehaviour {

	public GameObject Rain;
	public GameObject MyCamera;

	// Use this for initialization
	void Start () {
        // Overwrites any Rain set in the inspector; one instance spawns at world origin.
        Rain = Resources.Load("Prefabs/Rain/CFX2_Rain") as GameObject;
        Instantiate(Rain, new Vector3(0,0,0),Quaternion.Euler(0,0,0));
	 
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
