/*
 * Loads the store's product list and caches it on the billing provider. If Provider.Products is
 * already set, the request completes at once. Otherwise it calls loadStore and waits for
 * ActionBillingSetupFinished, then calls retrieveProducDetails and waits for
 * ActionRetrieveProducsFinished. Each handler unsubscribes itself first and rechecks the cache, so
 * when several requests overlap, the first one to fill Products wins and the others complete with
 * it.
 */
using Assets.Scripts.Common.Gadgets.Billing;
using System.Collections.Generic;
using Assets.Scripts.Common.Gadgets.Billing.Requests;
using Assets.Scripts.Common.Gadgets.Billing.Items;
using Assets.Extensions.Dravonex.AndroidNative.GadgetProviders.Billing.Items;
namespace Assets.Extensions.Dravonex.AndroidNative.GadgetProviders.Billing.Requests
{
    public class AndroidGadgetGetItemsRequest : GadgetGetItemsRequest<AndroidBillingProvider,
        AndroidGadgetProvider, IAndroidGadgetSetting>
    {

        #region GetItemRequest's methods

        public AndroidGadgetGetItemsRequest(AndroidBillingProvider provider) : base(provider)
        {

            if (Provider.Products != null)
            {
                IsComplete = IsSuccess = true;
                return;
            }

            AndroidInAppPurchaseManager.ActionBillingSetupFinished += onBillingConnected;
            AndroidInAppPurchaseManager.instance.loadStore();
        }



        public override Dictionary<string, Product> Products
        {
            get
            {
                return Provider.Products;
            }
        }

        private void onBillingConnected(BillingResult result)
        {
            AndroidInAppPurchaseManager.ActionBillingSetupFinished -= onBillingConnected;
            if (Provider.Products != null)
            {
                IsComplete = IsSuccess = true;
                return;
            }

            // A failed setup ends the request as failed and leaves Products null, so the next
            // get-items request starts again from loadStore.
            if (!result.isSuccess)
            {
                IsSuccess = false;
                IsComplete = true;
                return;
            }

            AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += onRetriveProductsFinised;
            AndroidInAppPurchaseManager.instance.retrieveProducDetails();

        }



        private void onRetriveProductsFinised(BillingResult isnResult)
        {
            AndroidInAppPurchaseManager.ActionRetrieveProducsFinished -= onRetriveProductsFinised;
            if (Provider.Products != null)
            {
                IsComplete = IsSuccess = true;
                return;
            }

            // On failure Products stays null and the request completes as failed.
            IsSuccess = isnResult.isSuccess;
            if (IsSuccess)
            {
                // Keyed by SKU; Dictionary.Add throws if the inventory repeats a SKU.
                Provider.Products = new Dictionary<string, Product>();
                foreach (var googleProduct in AndroidInAppPurchaseManager.instance.inventory.products)
                {
                    Product product = new AndroidProduct(googleProduct);
                    Provider.Products.Add(product.ID, product);
                }

            }

      
            IsComplete = true;

        }

        #endregion
    }
}
