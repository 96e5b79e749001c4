/*
 * The result of an Amazon purchase: the SDK's receipt (none when the purchase failed) and the state
 * the request gives it.
 */
using Assets.Scripts.Common.Gadgets;
using Assets.Scripts.Common.Gadgets.Billing;
using Assets.Scripts.Common.Gadgets.Billing.Items;

namespace Assets.Extensions.Dravonex.Amazon.GadgetProviders.Billing.Items
{
        public class AmazonPurchasingResponse : PurchasingResponse
        {
                private readonly AmazonReceipt receipt;
                private readonly BillingPurchaseState purchaseState;

                public AmazonPurchasingResponse(AmazonReceipt receipt, BillingPurchaseState purchaseState) : base(GadgetType.Amazon)
                {
                        this.receipt = receipt;
                        this.purchaseState = purchaseState;
                }

                public override string ProductID
                {
                        get { return receipt.sku; }
                }

                public override BillingPurchaseState PurchaseState
                {
                        get { return purchaseState; }
                }
        }
}
