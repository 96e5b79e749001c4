/*
 * Runs one purchase through the native in-app purchase manager. The constructor subscribes to the
 * manager's transaction event and then asks it to buy the product, and the handler stores the
 * result and marks the request complete. Dispose removes the handler. A null product ends the
 * request at once as failed, without touching the manager.
 */
using Assets.Extensions.Dravonex.IOSNative.GadgetProviders.Billing.Items;
using Assets.Scripts.Common.Gadgets.Billing.Items;
using Assets.Scripts.Common.Gadgets.Billing.Requests;

namespace Assets.Extensions.Dravonex.IOSNative.GadgetProviders.Billing.Requests
{
    public class IOSGadgetBuyItemsRequest : GadgetBuyItemsRequest<IOSBillingProvider, IOSGadgetProvider, IIOSGadgetSetting
        >
    {
        private IOSPurchasingResponse response;
        private readonly bool isSubscribed;

        public IOSGadgetBuyItemsRequest(Product product, IOSBillingProvider provider)
            : base(provider)
        {
            // The early exit leaves isSubscribed false, so Dispose skips the unsubscribe.
            if (product == null)
            {
                IsSuccess = false;
                IsComplete = true;

                return;
            }

            // The handler is attached before buyProduct runs, so a result raised during the call
            // is not missed.
            IOSInAppPurchaseManager.instance.OnTransactionComplete += onTransactionComplete;

            isSubscribed = true;

            IOSInAppPurchaseManager.instance.buyProduct(product.ID);
        }

        public override PurchasingResponse Response
        {
            get { return response; }
        }

        private void onTransactionComplete(IOSStoreKitResponse iosStoreKitResponse)
        {
            response = new IOSPurchasingResponse(iosStoreKitResponse);
            // Only Failed counts as failure; Deferred, Restored and Purchased all give IsSuccess
            // true, and the exact state is kept in Response.
            IsSuccess = iosStoreKitResponse.state != InAppPurchaseState.Failed;
            IsComplete = true;
        }

        public override void Dispose()
        {
            base.Dispose();

            if (!isSubscribed)
                return;

            IOSInAppPurchaseManager.instance.OnTransactionComplete -= onTransactionComplete;
        }
    }
}
