/*
 * Restores earlier purchases through the native manager by listening to two events. Each
 * transaction event appends one response, and the restore-complete event sets success and ends the
 * request. Responses therefore holds whatever transactions arrived before completion. When in-app
 * purchases are disabled, the request fails at once with an empty list and attaches no handlers.
 */
using System.Collections.Generic;
using Assets.Extensions.Dravonex.IOSNative.GadgetProviders.Billing.Items;
using Assets.Scripts.Common.Gadgets.Billing.Items;
using Assets.Scripts.Common.Gadgets.Billing.Requests;

namespace Assets.Extensions.Dravonex.IOSNative.GadgetProviders.Billing.Requests
{
    public class IOSGadgetRestorePurchasesRequest :
        GadgetRestorePurchasesRequest<IOSBillingProvider, IOSGadgetProvider, IIOSGadgetSetting>
    {
        private readonly bool isSubscribed;
        /// <summary>
        /// The list is created at construction, so Responses is never null, even after an early
        /// failure.
        /// </summary>
        private readonly List<PurchasingResponse> responses = new List<PurchasingResponse>();

        public IOSGadgetRestorePurchasesRequest(IOSBillingProvider provider)
            : base(provider)
        {
            if (!IOSInAppPurchaseManager.instance.IsInAppPurchasesEnabled)
            {
                IsSuccess = false;
                IsComplete = true;

                return;
            }

            IOSInAppPurchaseManager.instance.OnTransactionComplete += onTransactionComplete;
            IOSInAppPurchaseManager.instance.OnRestoreComplete += onRestoreComplete;

            isSubscribed = true;

            // Both handlers are attached before the restore starts, so transactions raised during
            // it are recorded.
            IOSInAppPurchaseManager.instance.restorePurchases();
        }

        public override List<PurchasingResponse> Responses
        {
            get { return responses; }
        }

        private void onTransactionComplete(IOSStoreKitResponse iosStoreKitResponse)
        {
            responses.Add(new IOSPurchasingResponse(iosStoreKitResponse));
        }

        private void onRestoreComplete(ISN_Result isnResult)
        {
            // Success comes only from the restore result; a single Failed transaction still
            // appears in Responses with that state.
            IsSuccess = isnResult.IsSucceeded;
            IsComplete = true;
        }

        public override void Dispose()
        {
            base.Dispose();

            if (!isSubscribed)
                return;

            IOSInAppPurchaseManager.instance.OnTransactionComplete -= onTransactionComplete;
            IOSInAppPurchaseManager.instance.OnRestoreComplete -= onRestoreComplete;
        }
    }
}
