/*
 * Wraps a GooglePurchaseTemplate as a PurchasingResponse for GadgetType.Android, exposing its SKU
 * as ProductID and translating its state into BillingPurchaseState.
 */
using Assets.Scripts.Common.Gadgets;
using Assets.Scripts.Common.Gadgets.Billing.Items;
using Assets.Scripts.Common.Gadgets.Billing;
namespace Assets.Extensions.Dravonex.AndroidNative.GadgetProviders.Billing.Items
{
    public class AndroidPurchasingResponse : PurchasingResponse
    {

        #region Private members

        private readonly GooglePurchaseTemplate response;
        #endregion

        #region Seller's methods 

        public AndroidPurchasingResponse(GooglePurchaseTemplate response) : base(GadgetType.Android)
        {
            this.response = response;

        }
        #endregion

        #region Responce's methods

        public override string ProductID
        {
            get
            {
                // The SKU is the same key AndroidProduct uses as ID, so ProductID can be looked up
                // in the billing provider's Products.
                return response.SKU;
            }
        }

        public override BillingPurchaseState PurchaseState
        {
            get
            {
                // PURCHASED maps to Purchased, CANCELED to Failed and REFUNDED to Restored; any
                // other state throws InvalidEnumArgumentException when PurchaseState is read, not
                // when the response is built.
                switch (response.state)
                {
                    case GooglePurchaseState.PURCHASED:
                        return BillingPurchaseState.Purchased;
                    case GooglePurchaseState.CANCELED:
                        return BillingPurchaseState.Failed;
                    case GooglePurchaseState.REFUNDED:
                        return BillingPurchaseState.Restored;
                    default:
                        throw new System.ComponentModel.InvalidEnumArgumentException("response.state", (int) response.state, typeof(GooglePurchaseState));
                }

            }
        }
        #endregion
    }
}
