// Stand-in of the Amazon In-App Purchasing plug-in (legacy): its events arrive on a later frame.
// The SDK reports itself available (not in test mode) to each listener on a later frame.
// Every purchase fails (unpaid) unless a test sets PaidForTests; the game and the example never set it.
// Offline, item data and purchases fail.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AmazonIAPManager : MonoBehaviour
{
	public static bool PaidForTests;

	public static event Action<bool> onSdkAvailableEvent
	{
		add { SdkCallbacks.Run(delegate { value(false); }); }
		remove { }
	}

	public static event Action<List<string>, List<AmazonItem>> itemDataRequestFinishedEvent;
	public static event Action itemDataRequestFailedEvent;
	public static event Action<AmazonReceipt> purchaseSuccessfulEvent;
	public static event Action<string> purchaseFailedEvent;

	internal static void ItemDataRequest(string[] skus)
	{
		SdkCallbacks.Run(delegate
		{
			if (!SdkCallbacks.Online)
			{
				if (itemDataRequestFailedEvent != null) itemDataRequestFailedEvent();
				return;
			}
			List<AmazonItem> items = new List<AmazonItem>();
			foreach (string sku in skus)
			{
				AmazonItem item = new AmazonItem();
				item.sku = sku;
				item.title = sku;
				items.Add(item);
			}
			if (itemDataRequestFinishedEvent != null) itemDataRequestFinishedEvent(new List<string>(), items);
		});
	}

	internal static void PurchaseRequest(string sku)
	{
		bool paid = PaidForTests && SdkCallbacks.Online;
		SdkCallbacks.Run(delegate
		{
			Debug.Log("Amazon IAP: purchase of " + sku + (paid ? " paid" : " failed"));
			if (!paid)
			{
				if (purchaseFailedEvent != null) purchaseFailedEvent(sku);
				return;
			}
			AmazonReceipt receipt = new AmazonReceipt();
			receipt.sku = sku;
			if (purchaseSuccessfulEvent != null) purchaseSuccessfulEvent(receipt);
		});
	}

}
