// Stand-in for the Android Native plugin's Google Play billing manager. It lists the products set in
// AndroidNativeSettings.InAppProducts and answers every purchase cancelled (so restores find nothing),
// unless a test sets PaidForTests. Results arrive on a later frame.
using System;
using UnityEngine;

public class AndroidInAppPurchaseManager : SA_Singleton<AndroidInAppPurchaseManager>
{
	public static bool PaidForTests;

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
		SA_Deferred.Run(() =>
		{
			connected = true;
			if (ActionBillingSetupFinished != null) ActionBillingSetupFinished(new BillingResult(true, null));
		});
	}

	public void retrieveProducDetails()
	{
		SA_Deferred.Run(() =>
		{
			bool success = connected && SA_Deferred.Online;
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
		SA_Deferred.Run(() =>
		{
			bool paid = PaidForTests && connected && SA_Deferred.Online && AndroidNativeSettings.Instance.InAppProducts.Contains(SKU);
			GooglePurchaseTemplate template = new GooglePurchaseTemplate { SKU = SKU, state = paid ? GooglePurchaseState.PURCHASED : GooglePurchaseState.CANCELED };
			if (paid) store.purchases.Add(template);
			Debug.Log("Google Play billing: purchase of " + SKU + (paid ? " paid" : " cancelled"));
			if (ActionProductPurchased != null) ActionProductPurchased(new BillingResult(paid, template));
		});
	}
}
