/*
 * Grants purchased content by matching a purchase's product id against positions in allSkus and
 * writing PlayerPrefs flags. Index 0 records that ads were removed, and index 1 unlocks trucks 2
 * to 7. Index 2 does the same and also sets the unlocked level count. Indices 3 to 8 match but
 * grant nothing here. The meaning depends on the order of allSkus.
 */
using UnityEngine;

public class OBMENOInApps : MonoBehaviour {

	private static OBMENOInApps _instance;
	
	public static OBMENOInApps Instance
	{
		get {
			// The first scene instance found is cached; if none exists, the property returns null.
			if (_instance == null)
			{
				_instance = FindObjectOfType<OBMENOInApps>();
			}
			return _instance;
		}
	}
	public string[] allSkus; 
	public string key;
	public void purchaseSucessEvent(GooglePurchase purchase)
	{
		Debug.Log ("Purchased successfully");
		// allSkus needs as many entries as the checks reach; nine are needed before the last
		// branch is evaluated.
		if(purchase.productId == allSkus[0])
		{
			PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true");
		}
		else if(purchase.productId == allSkus[1])
		{
			PlayerPrefs.SetString(gameEnum.Truck2UnLocked, "true");
			PlayerPrefs.SetString(gameEnum.Truck3UnLocked, "true");
			PlayerPrefs.SetString(gameEnum.Truck4UnLocked, "true");
			PlayerPrefs.SetString(gameEnum.Truck5UnLocked, "true");
			PlayerPrefs.SetString(gameEnum.Truck6UnLocked, "true");
			PlayerPrefs.SetString(gameEnum.Truck7UnLocked, "true");
		}
		else if(purchase.productId == allSkus[2])
		{
			PlayerPrefs.SetString(gameEnum.Truck2UnLocked, "true");
			PlayerPrefs.SetString(gameEnum.Truck3UnLocked, "true");
			PlayerPrefs.SetString(gameEnum.Truck4UnLocked, "true");
			PlayerPrefs.SetString(gameEnum.Truck5UnLocked, "true");
			PlayerPrefs.SetString(gameEnum.Truck6UnLocked, "true");
			PlayerPrefs.SetString(gameEnum.Truck7UnLocked, "true");
			// This sets the count to 15 outright rather than adding to it.
			PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 15);
		}
		else if(purchase.productId == allSkus[3] || purchase.productId == allSkus[4] || purchase.productId == allSkus[5] || purchase.productId == allSkus[6] || purchase.productId == allSkus[7] || purchase.productId == allSkus[8])
		{
			
		}
	}
}
