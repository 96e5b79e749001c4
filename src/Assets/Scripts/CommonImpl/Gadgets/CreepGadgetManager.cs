/*
 * Runs in-app purchases and restores on top of the generic gadget manager, using whichever
 * platform settings object is current. BuyItem queues its purchase coroutine behind every request
 * still pending, so transactions run one after another in start order. A purchase checks the
 * product against the settings, fetches the store items, restores earlier purchases, checks the
 * product again, then buys it and runs the settings' action for that product type. A restore runs
 * only when some buying validator passes; it fetches items, then maps each restored product ID
 * back to its type and runs that type's action.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Dravonex;
using Assets.Scripts.Common.Gadgets;
using Assets.Scripts.Common.Gadgets.Billing.Items;
using Assets.Scripts.Common.Gadgets.Responses;
using Assets.Scripts.CommonImpl.Gadgets.Billing;
using UnityEngine;

namespace Assets.Scripts.CommonImpl.Gadgets
{
	public class CreepGadgetManager : GadgetManager<CreepGadgetManager>
	{
		/// <summary>
		/// Product type to ID of the default product registered in Init; GetDefaultProductID reads
		/// this, not the platform settings.
		/// </summary>
		private readonly Dictionary<ProductType, string> defaultProductIDs = new Dictionary<ProductType, string>();
		/// <summary>
		/// Requests started but not yet finished; each new request waits for a snapshot of this
		/// list before it plays.
		/// </summary>
		private readonly List<ISyncOperation> transactionRequests = new List<ISyncOperation>();
		
		protected override void Init(GameObject root)
		{
			base.Init(root);
			                                    
			// Registers the product with the base manager and records its ID under RemoveAds.
			addDefaultProduct(ProductType.RemoveAds, new DravonexProduct("com.ixlaria.creeps.iap.adsfree", "Без рекламы", "Отключить рекламу", "1", "USD"));
		}

		private void addDefaultProduct(ProductType productType, DravonexProduct product)
		{
			AddDefaultProduct(product);
			defaultProductIDs[productType] = product.ID;
		}

		/// <summary>
		/// The snapshot is taken before the new item is added, so it never waits on itself.
		/// Example: with A pending, B waits for A only; C started while A and B are pending waits
		/// for both. The item removes itself once its own operation has run.
		/// </summary>
		private IEnumerator addTransactinoRequest(IEnumerator nextTransactionRequest)
		{
			var scenarioItem = new CoroutineScenarioItem(nextTransactionRequest, true);
			var needWaiteRequests = transactionRequests.ToArray();
			transactionRequests.Add(scenarioItem);
			yield return Singleton<SyncCode>.Instance.ExecuteOperations(needWaiteRequests);
			scenarioItem.Play();
			yield return Singleton<SyncCode>.Instance.ExecuteOperations(new ISyncOperation[]{scenarioItem});
			transactionRequests.Remove(scenarioItem);
		}

		private static bool validateProcuct(ProductType productType, ICreepGadgetSettings settings)
		{
			// True only when the type has a product ID and either has no validator or its
			// validator returns true; RemoveAds fails once the player's AdsRemoved is set.
			return settings.ProductIDs.ContainsKey(productType) && (!settings.BuyingValidators.ContainsKey(productType) || settings.BuyingValidators[productType]());
		}

		public string GetDefaultProductID(ProductType productType)
		{
			// Empty string for a type never registered through addDefaultProduct.
			return defaultProductIDs.ContainsKey(productType) ? defaultProductIDs[productType] : string.Empty;
		}
		
		public string GetProductID(ProductType productType)
		{
			// Empty string when the current settings are not ICreepGadgetSettings or do not list
			// the type.
			var settings = CurrentSettings() as ICreepGadgetSettings;
			return settings != null && settings.ProductIDs.ContainsKey(productType) ? settings.ProductIDs[productType] : string.Empty;
		}
		
		public void RestorePurchases()
		{
			StartCoroutine(restorePurchasesCoroutine());
		}
		
		private IEnumerator restorePurchasesCoroutine()
		{
			var settings = CurrentSettings() as ICreepGadgetSettings;
			if(settings == null)
				yield break;

			// Stays false when no validator passes or there are no validators at all, and the
			// restore then ends before touching the store.
			var somethingCanBuy = false;
			foreach(var buyingValidator in settings.BuyingValidators.Values)
			{
				if(!buyingValidator())
					continue;
				
				somethingCanBuy = true;
				break;
			}

			if(!somethingCanBuy)
				yield break;
			
			// The waiting overlay lasts until the using block ends, including the early yield
			// break exits inside it.
			using(PrefabSingleton<OverlieSingleton, OverlieSingleton.OverlieSingletonPrefabPath>.Instance.WaitingRequest())
			{
				var getItemsSuccess = false;
				yield return StartCoroutine(GetItems(response =>
				{
					Singleton<DebugController>.Instance.Log(string.Format("getItems[{0}] is {1}", CurrentPlatformType(), response.IsSuccess ? "succeeded" : "failed"));
					// The callback only records the outcome; the restore goes on after the fetch
					// coroutine has finished.
					getItemsSuccess = response.IsSuccess;
				}));

				if(!getItemsSuccess)
					yield break;
				
				yield return restorePurchasesCoroutine(settings);
			}
		}

		/// <summary>
		/// Returns the started Coroutine so callers can yield on it. Each restored ID is compared
		/// with every settings entry, so two types sharing one ID would both have their actions
		/// run; types without an action are skipped.
		/// </summary>
		private Coroutine restorePurchasesCoroutine(ICreepGadgetSettings settings)
		{
			return StartCoroutine(RestorePurchases(responses =>
			{
				Singleton<DebugController>.Instance.Log(string.Format("restorePurchases[{0}] is {1}", CurrentPlatformType(), responses.IsSuccess ? "succeeded" : "failed"));
				
				if (!responses.IsSuccess)
					return;
				
				Singleton<DebugController>.Instance.Log(string.Format("Restore Products {0} in {1}", responses.Item.Count, CurrentPlatformType()));
				
				foreach(var purchasingResponse in responses.Item)
				{
					foreach(var productType in settings.ProductIDs)
					{
						if(productType.Value != purchasingResponse.ProductID || !settings.ActionsOnBuying.ContainsKey(productType.Key))
							continue;
						
						Singleton<DebugController>.Instance.Log(string.Format("Restore Product {0}({1}) in {2}", productType.Key, purchasingResponse.ProductID, CurrentPlatformType()));

						settings.ActionsOnBuying[productType.Key](purchasingResponse);
					}
				}
			}));
		}
		
		public void BuyItem(ProductType productType)
		{
			StartCoroutine(addTransactinoRequest(buyItemCoroutine(productType)));
		}

		private IEnumerator buyItemCoroutine(ProductType productType)
		{
			var settings = CurrentSettings() as ICreepGadgetSettings;
			if(settings == null || !validateProcuct(productType, settings))
				yield break;

			// The key is present here because validateProcuct checked it.
			var productId = settings.ProductIDs[productType];
			
			using(PrefabSingleton<OverlieSingleton, OverlieSingleton.OverlieSingletonPrefabPath>.Instance.WaitingRequest())
			{
				Product product = null;
				yield return StartCoroutine(GetItems(response =>
				{
					Singleton<DebugController>.Instance.Log(string.Format("getItems[{0}] is {1}", CurrentPlatformType(), response.IsSuccess ? "succeeded" : "failed"));
					if(!response.IsSuccess)
						return;
					
					Singleton<DebugController>.Instance.Log(string.Format("items.Cout = {0}", response.Items.Count));

					foreach(var item in response.Items.Values)
						Singleton<DebugController>.Instance.Log(item.ToString());

					// product stays null when the fetch fails or the store lacks this ID, and the
					// purchase then ends.
					if(response.Items.ContainsKey(productId))
						product = response.Items[productId];
				}));

				if(product == null)
					yield break;
				
				// Restoring first applies anything already owned; for RemoveAds that sets
				// AdsRemoved, so the recheck below fails and no second purchase is made.
				yield return restorePurchasesCoroutine(settings);
				
				if(!validateProcuct(productType, settings))
					yield break;

				yield return StartCoroutine(BuyItem(product, response =>
				{
					Singleton<DebugController>.Instance.Log(string.Format("buy {0} [{1}] is {2}", productType, CurrentPlatformType(), response.IsSuccess ? "succeeded" : "failed"));
					// The action runs only on success and only for a type that has one registered.
					if(response.IsSuccess && settings.ActionsOnBuying.ContainsKey(productType))
						settings.ActionsOnBuying[productType](response.Item);
				}));
			}
		}
	}
}
