// Stand-in for the Android Native plugin's Google Play billing manager. It lists the products set in
// AndroidNativeSettings.InAppProducts and answers every purchase cancelled (so restores find nothing),
// unless a test sets PaidForTests: then purchases are paid and the account owns them across app starts,
// until the test sets it back. Results arrive on a later frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AndroidInAppPurchaseManager : SA_Singleton<AndroidInAppPurchaseManager>
{
	private static bool paid;
	private static readonly List<GooglePurchaseTemplate> owned = new List<GooglePurchaseTemplate>();

	public static bool PaidForTests
	{
		get { return paid; }
		set
		{
			paid = value;
			if (!value) owned.Clear();
		}
	}

	public static event Action<BillingResult> ActionBillingSetupFinished;
	public static event Action<BillingResult> ActionRetrieveProducsFinished;
	public static event Action<BillingResult> ActionProductPurchased;

	private readonly AndroidInventory store = new AndroidInventory();
	private bool connected;

	public AndroidInventory inventory
	{
		get { return store; }
	}

	public bool IsConnectd
	{
		get { return connected; }
	}

	public void loadStore()
	{
		SdkCallbacks.Run(() =>
		{
			connected = true;
			store.purchases.Clear();
			store.purchases.AddRange(owned);
			if (ActionBillingSetupFinished != null) ActionBillingSetupFinished(new BillingResult(true, null));
		});
	}

	public void retrieveProducDetails()
	{
		SdkCallbacks.Run(() =>
		{
			bool success = connected && SdkCallbacks.Online;
			if (success)
			{
				store.products.Clear();
				foreach (string sku in AndroidNativeSettings.Instance.InAppProducts)
				{
					store.products.Add(new GoogleProductTemplate { SKU = sku, title = sku, description = string.Empty, price = string.Empty, priceCurrencyCode = string.Empty });
				}
			}
			if (ActionRetrieveProducsFinished != null) ActionRetrieveProducsFinished(new BillingResult(success, null));
		});
	}

	public void purchase(string SKU)
	{
		SdkCallbacks.Run(() =>
		{
			bool success = paid && connected && SdkCallbacks.Online && AndroidNativeSettings.Instance.InAppProducts.Contains(SKU);
			GooglePurchaseTemplate template = new GooglePurchaseTemplate { SKU = SKU, state = success ? GooglePurchaseState.PURCHASED : GooglePurchaseState.CANCELED };
			if (success)
			{
				owned.Add(template);
				store.purchases.Add(template);
			}
			Debug.Log("Google Play billing: purchase of " + SKU + (success ? " paid" : " cancelled"));
			if (ActionProductPurchased != null) ActionProductPurchased(new BillingResult(success, template));
		});
	}
}
