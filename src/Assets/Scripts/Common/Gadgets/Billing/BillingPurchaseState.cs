/*
 * The state a purchase reached.
 */
namespace Assets.Scripts.Common.Gadgets.Billing
{
    public enum BillingPurchaseState
    {
        Purchased,
        Failed,
        Restored,
        Deferred
    }
}
