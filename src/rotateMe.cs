/*
 * Turns the object one degree per frame about y, switching the turning on and off every 80 calls
 * of a 0.01 second repeating invoke.
 */
using UnityEngine;

public class rotateMe : MonoBehaviour
{
    int cIndex;
    bool isChange;
    void Start()
    {
        InvokeRepeating("ChangeToBool", 0.1f, 0.01f);
    }
    void ChangeToBool()
    {
        cIndex++;
        if (cIndex % 80 == 0)
        
        {
            cIndex = 0;
            isChange = !isChange;
        }
    }
	
	// Update is called once per frame
	void Update () {
        if (isChange)
            transform.Rotate(0, 1, 0);
		
	}
}
