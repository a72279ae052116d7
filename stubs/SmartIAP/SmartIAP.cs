// Stand-in for the SmartIAP billing plug-in. No store is on this machine: the store found (none,
// so not Google) is reported to each listener once it has subscribed, and every purchase answers
// unpaid through OnPurchaseFailed. Only a test's own call to the Report methods makes it report an
// item's price, an owned item or a completed purchase; nothing in the game or the example calls them.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum SmartIAPStoreType { None, Google }

public class SmartIAPItem
{
	public string sku, currency, price;
}

public class SmartIAPReceipt
{
	public string sku, orderId, packageName, developerPayload, data;
	public long purchaseTime;
	public int purchaseState;
}

public class SmartIAP
{
	static SmartIAP instance;
	readonly Dictionary<string, SmartIAPItem> items = new Dictionary<string, SmartIAPItem>();

	public static SmartIAP Instance () { return instance ?? (instance = new SmartIAP()); }

	internal static void Reset ()
	{
		instance = null;
		SmartIAPAgent.Reset();
	}

	public SmartIAPItem GetItemInfo (string sku) { return items.TryGetValue(sku, out SmartIAPItem item) ? item : null; }

	public void Purchase (string sku)
	{
		Engine.Write("SmartIAP: purchase of " + sku + " unpaid: no store");
		SmartIAPAgent.OnPurchaseFailed?.Invoke(sku, "no store");
	}

	// For tests only: what a store would report.
	public void ReportItemData (string sku, string currency, string price)
	{
		items[sku] = new SmartIAPItem { sku = sku, currency = currency, price = price };
		SmartIAPAgent.OnItemDataReady?.Invoke();
	}

	public void ReportOwnedItem (string sku) { SmartIAPAgent.OnItemAlreadyOwned?.Invoke(sku); }

	public void ReportPurchaseCompleted (string sku)
	{
		var receipt = new SmartIAPReceipt { sku = sku, orderId = "test", purchaseTime = DateTime.UtcNow.Ticks };
		SmartIAPAgent.OnPurchaseCompleted?.Invoke(receipt);
	}
}

public static class SmartIAPAgent
{
	public static Action<bool, string> OnBillingSupported, OnSubscriptionSupported;
	public static Action OnItemDataReady, OnCompletedTransactionsRestored;
	public static Action<string> OnItemDataFailed, OnOwnedItemReported, OnPurchaseCancelled, OnItemAlreadyOwned,
		OnPurchaseCancelledByStore, OnReceiptPosted, OnFailedToPostReceipt, OnCompletedTransactionsFailedToRestore;
	public static Action<SmartIAPReceipt> OnPurchaseCompleted;
	public static Action<string, string> OnPurchaseFailed;
	static Action<SmartIAPStoreType> storeDetected;

	// The store found is reported to each listener as it subscribes.
	public static event Action<SmartIAPStoreType> OnStoreDetected
	{
		add { storeDetected += value; value(SmartIAPStoreType.None); }
		remove { storeDetected -= value; }
	}

	internal static void Reset ()
	{
		OnBillingSupported = OnSubscriptionSupported = null;
		OnItemDataReady = OnCompletedTransactionsRestored = null;
		OnItemDataFailed = OnOwnedItemReported = OnPurchaseCancelled = OnItemAlreadyOwned = OnPurchaseCancelledByStore
			= OnReceiptPosted = OnFailedToPostReceipt = OnCompletedTransactionsFailedToRestore = null;
		OnPurchaseCompleted = null;
		OnPurchaseFailed = null;
		storeDetected = null;
	}
}
