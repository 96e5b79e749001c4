/*
 * Request that buys one product; Response tells what came of it.
 */
using Assets.Scripts.Common.Gadgets.Billing.Items;

namespace Assets.Scripts.Common.Gadgets.Billing.Requests
{
    public interface IGadgetBuyItemsRequest : IGadgetRequest
    {
        PurchasingResponse Response { get; }
    }
}
