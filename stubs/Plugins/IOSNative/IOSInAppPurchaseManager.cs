// Stand-in for the iOS Native plugin's StoreKit manager. It lists the products set in
// IOSNativeSettings.InAppProducts and answers every purchase failed and every restore with nothing,
// unless a test sets PaidForTests: then purchases are paid and the account owns them across app starts,
// until the test sets it back. Results arrive on a later frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public class IOSInAppPurchaseManager : ISN_Singleton<IOSInAppPurchaseManager>
{
	private static bool paid;
	private static readonly List<string> owned = new List<string>();

	public static bool PaidForTests
	{
		get { return paid; }
		set
		{
			paid = value;
			if (!value) owned.Clear();
		}
	}

	public event Action<ISN_Result> OnStoreKitInitComplete;
	public event Action<IOSStoreKitResponse> OnTransactionComplete;
	public event Action<ISN_Result> OnRestoreComplete;

	private readonly List<IOSProductTemplate> productList = new List<IOSProductTemplate>();

	public List<IOSProductTemplate> products
	{
		get { return productList; }
	}

	public bool IsInAppPurchasesEnabled
	{
		get { return true; }
	}

	public void loadStore()
	{
		SdkCallbacks.Run(() =>
		{
			bool success = SdkCallbacks.Online;
			if (success)
			{
				productList.Clear();
				foreach (string id in IOSNativeSettings.Instance.InAppProducts)
				{
					productList.Add(new IOSProductTemplate { id = id, title = id, description = string.Empty, price = string.Empty, currencyCode = string.Empty });
				}
			}
			if (OnStoreKitInitComplete != null) OnStoreKitInitComplete(new ISN_Result(success));
		});
	}

	public void buyProduct(string productId)
	{
		SdkCallbacks.Run(() =>
		{
			bool success = paid && SdkCallbacks.Online && IOSNativeSettings.Instance.InAppProducts.Contains(productId);
			if (success && !owned.Contains(productId)) owned.Add(productId);
			Debug.Log("StoreKit: purchase of " + productId + (success ? " paid" : " failed"));
			if (OnTransactionComplete != null) OnTransactionComplete(new IOSStoreKitResponse { productIdentifier = productId, state = success ? InAppPurchaseState.Purchased : InAppPurchaseState.Failed });
		});
	}

	public void restorePurchases()
	{
		SdkCallbacks.Run(() =>
		{
			bool success = SdkCallbacks.Online;
			if (success)
			{
				foreach (string productId in owned)
				{
					if (OnTransactionComplete != null) OnTransactionComplete(new IOSStoreKitResponse { productIdentifier = productId, state = InAppPurchaseState.Restored });
				}
			}
			Debug.Log("StoreKit: restore " + (success ? "found " + owned.Count + " purchase(s)" : "failed, offline"));
			if (OnRestoreComplete != null) OnRestoreComplete(new ISN_Result(success));
		});
	}
}
