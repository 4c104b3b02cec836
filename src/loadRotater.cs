/*
 * Animates a loading screen. Awake fades bg in from transparent and adds a dot to the text every
 * half second. Update spins this object 3 degrees per frame.
 */
using UnityEngine;

public class loadRotater : MonoBehaviour
{
    public GameObject bg;
    public TextMesh loadingTxt;
    void Awake()
    {
        loadingTxt.text = "Loading.";
        // Fades from alpha 0 over 2 seconds, starting after a 1-second delay.
        iTween.FadeFrom(bg, iTween.Hash("a", 0, "time", 2, "delay", 1));
        InvokeRepeating("loadingprogress", 1, 0.5f);
		
		
    }
    void Update()
    {
		transform.Rotate(Vector3.back * 3);
    }

    void loadingprogress()
    {
        loadingTxt.text = loadingTxt.text + ".";
        // "Loading." has 8 characters, so the text cycles through one, two and three dots before
        // resetting at 11 characters.
        if (loadingTxt.text.Length > 10)
            loadingTxt.text = "Loading.";
    }
    
    
}
