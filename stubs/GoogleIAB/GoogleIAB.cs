// Stand-in for Prime31's Google IAB plug-in (Google Play in-app billing), a billing service that is
// not rebuilt: it answers unpaid. A purchase fails unless a test's own call has marked that product
// paid; no key, setting or start makes it pay.
using System;
using System.Collections.Generic;
using System.Linq;

public class GooglePurchase {
	public string productId { get; set; }

	public override string ToString() {
		return "<GooglePurchase> productId: " + productId;
	}
}

public class GoogleSkuInfo {
	public string productId { get; set; }
	public string price { get; set; }
	public string description { get; set; }
}

public static class GoogleIABManager {
	public static Action billingSupportedEvent;
	public static Action<string> billingNotSupportedEvent;
	public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static Action<string> queryInventoryFailedEvent;
	public static Action<string, string> purchaseCompleteAwaitingVerificationEvent;
	public static Action<GooglePurchase> purchaseSucceededEvent;
	public static Action<string> purchaseFailedEvent;
	public static Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static Action<string> consumePurchaseFailedEvent;
}

public static class GoogleIAB {
	// The store's products, as set up in the developer console: a test sets them up.
	internal static Dictionary<string, GoogleSkuInfo> catalogue = new Dictionary<string, GoogleSkuInfo>();
	// Products that a test's own call has marked paid, once each.
	internal static HashSet<string> paid = new HashSet<string>();
	static Dictionary<string, GooglePurchase> owned = new Dictionary<string, GooglePurchase>();

	public static void init(string publicKey) {
		if (GoogleIABManager.billingSupportedEvent != null) {
			GoogleIABManager.billingSupportedEvent();
		}
	}

	public static void queryInventory(string[] skus) {
		if (GoogleIABManager.queryInventorySucceededEvent != null) {
			GoogleIABManager.queryInventorySucceededEvent(owned.Values.ToList(),
				skus.Where(catalogue.ContainsKey).Select(s => catalogue[s]).ToList());
		}
	}

	public static void purchaseProduct(string sku) {
		if (!catalogue.ContainsKey(sku) || !paid.Remove(sku)) {
			if (GoogleIABManager.purchaseFailedEvent != null) {
				GoogleIABManager.purchaseFailedEvent("purchase of " + sku + " was not paid");
			}
			return;
		}
		var purchase = owned[sku] = new GooglePurchase { productId = sku };
		if (GoogleIABManager.purchaseSucceededEvent != null) {
			GoogleIABManager.purchaseSucceededEvent(purchase);
		}
	}

	public static void consumeProduct(string sku) {
		GooglePurchase purchase;
		if (owned.TryGetValue(sku, out purchase)) {
			owned.Remove(sku);
			if (GoogleIABManager.consumePurchaseSucceededEvent != null) {
				GoogleIABManager.consumePurchaseSucceededEvent(purchase);
			}
		} else if (GoogleIABManager.consumePurchaseFailedEvent != null) {
			GoogleIABManager.consumePurchaseFailedEvent(sku + " is not owned");
		}
	}

	public static void consumeProducts(string[] skus) {
		foreach (var sku in skus) {
			consumeProduct(sku);
		}
	}
}
