/*
 * Connects the game to Google Play billing through the Prime31 plugin. Start initialises billing
 * when a key is set, subscribes handlers to the GoogleIABManager events and queries inventory for
 * all configured SKUs. Every purchase is consumed straight away.
 * OBMENOInApps.Instance.purchaseSucessEvent is called only after consumption succeeds, so products
 * behave as consumables. A successful inventory query stores the SKU details in storeProducts and
 * consumes any purchases still owned.
 */
using System.Collections.Generic;
using UnityEngine;
using Prime31;

public class OBMENOInAppManager : MonoBehaviour {	
	/// <summary>
	/// Stays null until the first successful inventory query. Each later success replaces it.
	/// </summary>
	public static List<GoogleSkuInfo> storeProducts; 	
	// Use this for initialization
	void Start () {
		if (!string.IsNullOrEmpty(OBMENOInApps.Instance.key))
			GoogleIAB.init(OBMENOInApps.Instance.key);

		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
		
		// The inventory query runs even when init was skipped because the key was empty.
		GoogleIAB.queryInventory(OBMENOInApps.Instance.allSkus);
		
		print("InApp initialize the store");
	}

	void billingSupportedEvent() {
		Debug.Log( "InApp billingSupportedEvent" );
	}
	
	
	void billingNotSupportedEvent( string error ) {
		Debug.Log( "InApp billingNotSupportedEvent: " + error );
	}
	
	void purchaseSucceededEvent(GooglePurchase purchase) {
		Debug.Log( "InApp purchased Item=" + purchase.productId);
		// The reward is not granted here. It is granted only in consumePurchaseSucceededEvent,
		// once Google confirms the consumption.
		GoogleIAB.consumeProduct(purchase.productId);
	}
	
	
	void purchaseFailedEvent( string error, int response ) {
		Debug.Log( "purchaseFailedEvent: " + error + ", response: " + response );
			// Querying again after a failure lets queryInventorySucceededEvent find and consume
			// any item that was bought but not yet consumed.
			GoogleIAB.queryInventory(OBMENOInApps.Instance.allSkus);
	}
	
	
	void queryInventoryFailedEvent( string error ) {
		
	}
	
	
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus ) {
		storeProducts = skus;
		Debug.Log (string.Format("queryInventorySucceededEvent.=="));
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );

		// Owned purchases found here are consumed, which routes them through
		// consumePurchaseSucceededEvent and so to purchaseSucessEvent.
		foreach (var item in purchases)
		{
			Debug.Log("InApp found owned Item Warning..###" + item.productId);
			GoogleIAB.consumeProduct(item.productId);
		}

		foreach (var item in skus)
		{
			Debug.Log("InApp found items and price =" + item.price);
		}
	}
	
	
	void consumePurchaseSucceededEvent(GooglePurchase purchase) {
		Debug.Log( "consumePurchaseSucceededEvent: " + purchase.productId );
		OBMENOInApps.Instance.purchaseSucessEvent(purchase);
	}
	
	
	void consumePurchaseFailedEvent( string error ) {
		Debug.Log( "consumePurchaseFailedEvent: " + error );
	}
}
