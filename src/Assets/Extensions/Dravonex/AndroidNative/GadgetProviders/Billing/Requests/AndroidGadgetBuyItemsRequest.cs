/*
 * Buys one product through AndroidInAppPurchaseManager and reports the outcome. A null product
 * completes the request as failed at once. Otherwise the constructor subscribes to the static
 * ActionProductPurchased event before calling purchase with the product ID, so the callback cannot
 * arrive unheard. onTransactionComplete wraps the result's purchase in an
 * AndroidPurchasingResponse and copies isSuccess, and the handler stays attached until Dispose.
 */
using Assets.Scripts.Common.Gadgets.Billing;
using Assets.Scripts.Common.Gadgets.Billing.Requests;
using Assets.Extensions.Dravonex.AndroidNative.GadgetProviders.Billing.Items;
using Assets.Scripts.Common.Gadgets.Billing.Items;
namespace Assets.Extensions.Dravonex.AndroidNative.GadgetProviders.Billing.Requests
{
    public class AndroidGadgetBuyItemsRequest : GadgetBuyItemsRequest<AndroidBillingProvider,
      AndroidGadgetProvider, IAndroidGadgetSetting>
    {

        #region Private members

        private AndroidPurchasingResponse response;
        /// <summary>
        /// Readonly and set only in the constructor: it stays false when product was null, so
        /// Dispose does not detach a handler that was never added.
        /// </summary>
        private readonly bool isSubscribed;
        #endregion

        #region GadgetBuyItemsRequest's methods

        public AndroidGadgetBuyItemsRequest(Product product, AndroidBillingProvider provider) : base(provider)
        {          
            if (product == null)
            {
                IsSuccess = false;
                IsComplete = true;
                return;
            }

            AndroidInAppPurchaseManager.ActionProductPurchased += onTransactionComplete;
            isSubscribed = true;
            AndroidInAppPurchaseManager.instance.purchase(product.ID);      
        }

        public override PurchasingResponse Response
        {
            get
            {
                return response;
            }
        }

        private void onTransactionComplete(BillingResult billingResult)
        {
            response = new AndroidPurchasingResponse(billingResult.purchase);
            IsSuccess = billingResult.isSuccess;
            IsComplete = true;


        }

        public override void Dispose()
        {
            base.Dispose();
            if (isSubscribed) AndroidInAppPurchaseManager.ActionProductPurchased -= onTransactionComplete;
        }
        #endregion
    }
}
