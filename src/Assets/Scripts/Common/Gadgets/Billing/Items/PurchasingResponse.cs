/*
 * Abstract result of a purchase, naming the product it concerns and the state the purchase
 * reached.
 */
namespace Assets.Scripts.Common.Gadgets.Billing.Items
{
    public abstract class PurchasingResponse : GadgetItem
    {
        public abstract string ProductID { get; }
        public abstract BillingPurchaseState PurchaseState { get; }

        protected PurchasingResponse(GadgetType platformType)
            : base(platformType)
        {
        }
    }
}
