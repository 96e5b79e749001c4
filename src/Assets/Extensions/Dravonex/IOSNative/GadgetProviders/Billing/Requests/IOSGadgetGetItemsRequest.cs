/*
 * Loads the store's product list once and caches it on the billing provider. If Products is
 * already set, the request finishes at once. Otherwise it subscribes to the store-init event and
 * asks the manager to load the store, and on the event it builds a dictionary keyed by product ID.
 * Dispose removes the handler only when one was added.
 */
using System.Collections.Generic;
using Assets.Extensions.Dravonex.IOSNative.GadgetProviders.Billing.Items;
using Assets.Scripts.Common.Gadgets.Billing.Items;
using Assets.Scripts.Common.Gadgets.Billing.Requests;

namespace Assets.Extensions.Dravonex.IOSNative.GadgetProviders.Billing.Requests
{
    public class IOSGadgetGetItemsRequest : GadgetGetItemsRequest<IOSBillingProvider, IOSGadgetProvider, IIOSGadgetSetting
        >
    {
        private bool isSubscribed;

        public IOSGadgetGetItemsRequest(IOSBillingProvider provider)
            : base(provider)
        {
            if (Provider.Products != null)
            {
                IsComplete = IsSuccess = true;

                return;
            }

            IOSInAppPurchaseManager.instance.OnStoreKitInitComplete += onStoreKitInitComplete;

            isSubscribed = true;
            IOSInAppPurchaseManager.instance.loadStore();
        }

        public override Dictionary<string, Product> Products
        {
            get { return Provider.Products; }
        }

        private void onStoreKitInitComplete(ISN_Result isnResult)
        {
            // Another request may have filled the shared cache while this one waited, so the cache
            // is reused instead of rebuilt.
            if (Provider.Products != null)
            {
                IsComplete = IsSuccess = true;

                return;
            }

            IsSuccess = isnResult.IsSucceeded;

            if (IsSuccess)
            {
                // The dictionary is set only on success, so a failed load leaves Products null and
                // a later request tries again.
                Provider.Products = new Dictionary<string, Product>();

                foreach (IOSProductTemplate templates in IOSInAppPurchaseManager.instance.products)
                {
                    var iosProduct = new IOSProduct(templates);
                    // Dictionary.Add throws ArgumentException if two templates share an ID.
                    Provider.Products.Add(iosProduct.ID, iosProduct);
                }
            }

            IsComplete = true;
        }

        public override void Dispose()
        {
            base.Dispose();

            if (!isSubscribed)
                return;

            IOSInAppPurchaseManager.instance.OnStoreKitInitComplete -= onStoreKitInitComplete;
        }
    }
}
