/*
 * Each frame checks this object's child count and destroys its own GameObject once no child
 * transforms remain.
 */
using UnityEngine;

[AddComponentMenu("Cartoon FX/Demo/CFX Autodestruct When No Children (Legacy)")]
public class CFX_AutodestructWhenNoChildren : MonoBehaviour
{  

	void Update ()
	{
		if (transform.GetChildCount () == 0)
		{
			Destroy(gameObject);
		}
	}
}
