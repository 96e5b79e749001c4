/*
 * Supplies the Android store with its product IDs and the purchase manager with tables keyed by
 * ProductType: product IDs, actions run on purchase or restore, and validators for whether buying
 * is allowed. For RemoveAds the action turns ads off and sets the player flag that the validator
 * then reads, so no further purchase is attempted.
 */
using System;
using System.Collections.Generic;
using Dravonex;
using Assets.Extensions.Dravonex.AndroidNative.GadgetProviders;
using Assets.Scripts.Common.Gadgets.Billing.Items;
using Assets.Scripts.CommonImpl.Ads;
using Assets.Scripts.CommonImpl.Gadgets.Billing;

namespace Assets.Scripts.CommonImpl.Gadgets.Types.Android
{
	public class CreepAndroidGadgetSettings : IAndroidGadgetSetting, ICreepGadgetSettings
	{
		private readonly Dictionary<ProductType, string> productIDs = new Dictionary<ProductType, string>
		{
			{
				ProductType.RemoveAds, "com.ixlaria.creeps.iap.adsfree1"
			}
		};

		private readonly Dictionary<ProductType, Action<PurchasingResponse>> actionsOnBuying = new Dictionary<ProductType, Action<PurchasingResponse>>
		{
			{
				ProductType.RemoveAds, response =>
				{
					Singleton<CreepAdsManager>.Instance.IsAdsEnable = false;
					Singleton<Game>.Instance.Player.AdsRemoved = true;
				}
			}
		};

		private readonly Dictionary<ProductType, BuyingValidator> buyingValidators = new Dictionary<ProductType, BuyingValidator>
		{
			{
				ProductType.RemoveAds, () => !Singleton<Game>.Instance.Player.AdsRemoved
			}
		};

		/// <summary>
		/// A new list built from the table values on every read.
		/// </summary>
		List<string> IAndroidGadgetSetting.ProductIDs { get { return new List<string>(productIDs.Values); } }

		#region ICreepGadgetSettings implementation

		public Dictionary<ProductType, string> ProductIDs { get { return productIDs; } }

		public Dictionary<ProductType, Action<PurchasingResponse>> ActionsOnBuying { get { return actionsOnBuying; } }

		public Dictionary<ProductType, BuyingValidator> BuyingValidators { get { return buyingValidators; } }

		#endregion
	}
}
