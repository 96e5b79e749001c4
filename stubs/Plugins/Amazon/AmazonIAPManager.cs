// Stand-in of the Amazon In-App Purchasing plug-in (legacy): its events arrive on a later frame.
// The SDK reports itself available (not in test mode) to each listener on a later frame.
// Every purchase fails (unpaid) unless a test sets PaidForTests; the game and the example never set it.
// Offline, item data and purchases fail.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AmazonIAPManager : MonoBehaviour
{
	public static bool PaidForTests;

	private static AmazonIAPManager runner;

	public static event Action<bool> onSdkAvailableEvent
	{
		add { Later(delegate { value(false); }); }
		remove { }
	}

	public static event Action<List<string>, List<AmazonItem>> itemDataRequestFinishedEvent;
	public static event Action itemDataRequestFailedEvent;
	public static event Action<AmazonReceipt> purchaseSuccessfulEvent;
	public static event Action<string> purchaseFailedEvent;

	internal static void ItemDataRequest(string[] skus)
	{
		Later(delegate
		{
			if (Application.internetReachability == NetworkReachability.NotReachable)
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
		bool paid = PaidForTests && Application.internetReachability != NetworkReachability.NotReachable;
		Later(delegate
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

	private static void Later(Action action)
	{
		if (runner == null)
		{
			GameObject go = new GameObject("AmazonIAPManager");
			DontDestroyOnLoad(go);
			runner = go.AddComponent<AmazonIAPManager>();
		}
		runner.StartCoroutine(NextFrame(action));
	}

	private static IEnumerator NextFrame(Action action)
	{
		yield return null;
		action();
	}
}
