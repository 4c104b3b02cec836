// Stand-in for the Prime31 Google in-app billing plug-in: GoogleIAB answers through the
// GoogleIABManager events at the start of the next frame, as the device's plug-in does. Nothing is ever paid unless a test marks it with markPaid or markOwned.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class GoogleIAB
{
	static HashSet<string> paid = new HashSet<string> ();
	static List<GooglePurchase> owned = new List<GooglePurchase> ();

	/// <summary>
	/// The public key is ignored here, while the real plug-in uses it to check purchase signatures.
	/// Billing is always reported as supported, so this stub never raises billingNotSupportedEvent.
	/// </summary>
	public static void init (string publicKey)
	{
		Host.Post (() => GoogleIABManager.raiseBillingSupported ());
	}

	public static void queryInventory (string[] skus)
	{
		List<GooglePurchase> purchases = new List<GooglePurchase> ();
		List<GoogleSkuInfo> infos = new List<GoogleSkuInfo> ();
		foreach (string sku in skus ?? new string[0]) {
			GooglePurchase purchase = findOwned (sku);
			if (purchase != null && !purchases.Contains (purchase))
				purchases.Add (purchase);
			// Each SKU info carries only its id, and its price stays null, where the real plug-in
			// fills in the store's details; queryInventoryFailedEvent is never raised by this
			// stub.
			infos.Add (new GoogleSkuInfo { productId = sku });
		}
		Host.Post (() => GoogleIABManager.raiseQueryInventorySucceeded (purchases, infos));
	}

	public static void purchaseProduct (string sku)
	{
		// Without markPaid, every purchase fails at once and no store dialog opens, whereas the
		// real plug-in opens Google Play's purchase flow.
		if (!paid.Remove (sku)) {
			Host.Post (() => GoogleIABManager.raisePurchaseFailed ("unpaid: the purchase of " + sku + " was not paid", 1));
			return;
		}
		GooglePurchase purchase = own (sku);
		Host.Post (() => GoogleIABManager.raisePurchaseSucceeded (purchase));
	}

	public static void consumeProduct (string sku)
	{
		GooglePurchase purchase = findOwned (sku);
		if (purchase == null) {
			Host.Post (() => GoogleIABManager.raiseConsumePurchaseFailed ("nothing owned to consume for " + sku));
			return;
		}
		owned.Remove (purchase);
		Host.Post (() => GoogleIABManager.raiseConsumePurchaseSucceeded (purchase));
	}

	// Test hook: the next purchase of sku succeeds.
	public static void markPaid (string sku)
	{
		paid.Add (sku);
	}

	// Test hook: sku was bought earlier and never consumed, so queryInventory finds it.
	public static void markOwned (string sku)
	{
		own (sku);
	}

	internal static void reset ()
	{
		paid.Clear ();
		owned.Clear ();
		GoogleIABManager.clearEvents ();
	}

	static GooglePurchase findOwned (string sku)
	{
		return owned.Find (p => p.productId == sku);
	}

	static GooglePurchase own (string sku)
	{
		GooglePurchase purchase = findOwned (sku);
		if (purchase == null) {
			purchase = new GooglePurchase { productId = sku };
			owned.Add (purchase);
		}
		return purchase;
	}
}

public class GoogleIABManager
{
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string, int> purchaseFailedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	// Events can only be raised from inside this class, so GoogleIAB answers through these.
	internal static void raiseBillingSupported ()
	{
		if (billingSupportedEvent != null)
			billingSupportedEvent ();
	}

	internal static void raisePurchaseSucceeded (GooglePurchase purchase)
	{
		if (purchaseSucceededEvent != null)
			purchaseSucceededEvent (purchase);
	}

	internal static void raisePurchaseFailed (string error, int response)
	{
		if (purchaseFailedEvent != null)
			purchaseFailedEvent (error, response);
	}

	internal static void raiseQueryInventorySucceeded (List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
	{
		if (queryInventorySucceededEvent != null)
			queryInventorySucceededEvent (purchases, skus);
	}

	internal static void raiseConsumePurchaseSucceeded (GooglePurchase purchase)
	{
		if (consumePurchaseSucceededEvent != null)
			consumePurchaseSucceededEvent (purchase);
	}

	internal static void raiseConsumePurchaseFailed (string error)
	{
		if (consumePurchaseFailedEvent != null)
			consumePurchaseFailedEvent (error);
	}

	internal static void clearEvents ()
	{
		billingSupportedEvent = null;
		billingNotSupportedEvent = null;
		purchaseSucceededEvent = null;
		purchaseFailedEvent = null;
		queryInventorySucceededEvent = null;
		queryInventoryFailedEvent = null;
		consumePurchaseSucceededEvent = null;
		consumePurchaseFailedEvent = null;
	}
}

public class GooglePurchase
{
	public string productId;

	public override string ToString () { return "<GooglePurchase> productId: " + productId; }
}

public class GoogleSkuInfo
{
	public string productId;
	public string price;

	public override string ToString () { return "<GoogleSkuInfo> productId: " + productId + ", price: " + price; }
}

namespace Prime31
{
	public static class Utils
	{
		// Logs the object, or each item when it is a list.
		public static void logObject (object obj)
		{
			IEnumerable items = obj as IEnumerable;
			if (items == null || obj is string) {
				Debug.Log (obj);
				return;
			}
			foreach (object item in items)
				Debug.Log (item);
		}
	}
}
