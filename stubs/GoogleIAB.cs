// Stand-in for the Prime31 Google Play In-App Billing SDK: billing is supported; answers come on
// the next frame from what tests set. Unpaid by default: nothing is owned or payable and no SKU
// details are known unless a test's own call says so. No network.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GooglePurchase
{
	public string productId { get; private set; }

	internal GooglePurchase(string productId)
	{
		this.productId = productId;
	}

	public override string ToString()
	{
		return "<GooglePurchase> productId: " + productId;
	}
}

public class GoogleSkuInfo
{
	public string productId { get; private set; }
	public string price { get; private set; }

	internal GoogleSkuInfo(string productId, string price)
	{
		this.productId = productId;
		this.price = price;
	}

	public override string ToString()
	{
		return "<GoogleSkuInfo> productId: " + productId + ", price: " + price;
	}
}

public static class GoogleIABManager
{
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string, int> purchaseFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	internal static void RaiseBillingSupported()
	{
		if (billingSupportedEvent != null) billingSupportedEvent();
	}

	internal static void RaiseQueryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
	{
		if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(purchases, skus);
	}

	internal static void RaisePurchaseSucceeded(GooglePurchase purchase)
	{
		if (purchaseSucceededEvent != null) purchaseSucceededEvent(purchase);
	}

	internal static void RaisePurchaseFailed(string error, int response)
	{
		if (purchaseFailedEvent != null) purchaseFailedEvent(error, response);
	}

	internal static void RaiseConsumePurchaseSucceeded(GooglePurchase purchase)
	{
		if (consumePurchaseSucceededEvent != null) consumePurchaseSucceededEvent(purchase);
	}

	internal static void RaiseConsumePurchaseFailed(string error)
	{
		if (consumePurchaseFailedEvent != null) consumePurchaseFailedEvent(error);
	}
}

public static class GoogleIAB
{
	// Google Play billing response codes.
	private const int ResponseUserCanceled = 1;
	private const int ResponseItemAlreadyOwned = 7;

	private static readonly List<GooglePurchase> owned = new List<GooglePurchase>();
	private static readonly HashSet<string> payable = new HashSet<string>();
	private static readonly Dictionary<string, string> prices = new Dictionary<string, string>();

	public static void init(string publicKey)
	{
		Engine.Later(GoogleIABManager.RaiseBillingSupported);
	}

	/// <summary>Answers with every owned purchase and the details of the asked SKUs that are known.</summary>
	public static void queryInventory(string[] skus)
	{
		Engine.Later(() => {
			var details = new List<GoogleSkuInfo>();
			foreach (string sku in skus) {
				string price;
				if (prices.TryGetValue(sku, out price)) details.Add(new GoogleSkuInfo(sku, price));
			}
			GoogleIABManager.RaiseQueryInventorySucceeded(new List<GooglePurchase>(owned), details);
		});
	}

	/// <summary>The Play purchase dialog: paid only for a product a test made payable.</summary>
	public static void purchaseProduct(string sku)
	{
		Engine.Later(() => {
			if (Find(sku) != null) {
				Debug.Log("Google Play purchase of " + sku + " refused: already owned");
				GoogleIABManager.RaisePurchaseFailed("Item already owned", ResponseItemAlreadyOwned);
			} else if (payable.Contains(sku)) {
				Debug.Log("Google Play purchase of " + sku + " paid");
				var purchase = new GooglePurchase(sku);
				owned.Add(purchase);
				GoogleIABManager.RaisePurchaseSucceeded(purchase);
			} else {
				Debug.Log("Google Play purchase of " + sku + " cancelled");
				GoogleIABManager.RaisePurchaseFailed("User canceled", ResponseUserCanceled);
			}
		});
	}

	public static void consumeProduct(string sku)
	{
		Engine.Later(() => {
			GooglePurchase purchase = Find(sku);
			if (purchase != null) {
				owned.Remove(purchase);
				GoogleIABManager.RaiseConsumePurchaseSucceeded(purchase);
			} else {
				GoogleIABManager.RaiseConsumePurchaseFailed("Item not owned: " + sku);
			}
		});
	}

	/// <summary>Test hook: the player owns this product (as if bought earlier).</summary>
	public static void SetOwnedForTest(string sku)
	{
		if (Find(sku) == null) owned.Add(new GooglePurchase(sku));
	}

	/// <summary>Test hook: a purchase of this product goes through.</summary>
	public static void SetPayableForTest(string sku)
	{
		payable.Add(sku);
	}

	/// <summary>Test hook: the store knows this product at this price.</summary>
	public static void SetSkuForTest(string sku, string price)
	{
		prices[sku] = price;
	}

	/// <summary>Test hook: nothing owned, payable or known; subscribers are kept.</summary>
	public static void ResetForTest()
	{
		owned.Clear();
		payable.Clear();
		prices.Clear();
	}

	private static GooglePurchase Find(string sku)
	{
		return owned.Find(p => p.productId == sku);
	}
}

namespace Prime31
{
	public static class Utils
	{
		/// <summary>Prints the object; a list item by item.</summary>
		public static void logObject(object obj)
		{
			var list = obj as IEnumerable;
			if (list != null && !(obj is string)) {
				foreach (object item in list) Debug.Log(item == null ? "null" : item.ToString());
			} else {
				Debug.Log(obj == null ? "null" : obj.ToString());
			}
		}
	}
}
