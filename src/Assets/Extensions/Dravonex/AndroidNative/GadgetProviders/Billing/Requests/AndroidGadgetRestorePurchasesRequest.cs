/*
 * Lists the purchases already held in AndroidInAppPurchaseManager's inventory, all inside the
 * constructor and without waiting for any callback. If the manager is not connected, the request
 * completes as failed. Otherwise each inventory purchase is wrapped in an
 * AndroidPurchasingResponse and the request completes as successful, with Responses empty when the
 * inventory holds no purchases.
 */
using Assets.Scripts.Common.Gadgets.Billing;
using System.Collections.Generic;
using Assets.Scripts.Common.Gadgets.Billing.Requests;
using Assets.Scripts.Common.Gadgets.Billing.Items;
using Assets.Extensions.Dravonex.AndroidNative.GadgetProviders.Billing.Items;

namespace Assets.Extensions.Dravonex.AndroidNative.GadgetProviders.Billing.Requests
{
    public class AndroidGadgetRestorePurchasesRequest : GadgetRestorePurchasesRequest<AndroidBillingProvider,
      AndroidGadgetProvider, IAndroidGadgetSetting>
    {

        #region Private members

        /// <summary>
        /// Created with the object and filled only in the constructor, so it is never null, even
        /// after a failure.
        /// </summary>
        private readonly List<PurchasingResponse> responses = new List<PurchasingResponse>();
        #endregion

        #region GadgetRestorePurchasesRequest's methods
        public AndroidGadgetRestorePurchasesRequest(AndroidBillingProvider provider) : base(provider)
        {
            
            if (!AndroidInAppPurchaseManager.instance.IsConnectd)
            {
                IsSuccess = false;
                IsComplete = true;
                return;
            }
					                     
         
            foreach (var purchase in AndroidInAppPurchaseManager.instance.inventory.purchases)           
            {
                responses.Add(new AndroidPurchasingResponse(purchase));
            }

            IsComplete = IsSuccess = true;

        }

        public override List<PurchasingResponse> Responses
        {
            get
            {
                return responses;
            }
        }
        #endregion
    }
}
