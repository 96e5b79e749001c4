/*
 * Request that restores earlier purchases, one response per purchase.
 */
using System.Collections.Generic;
using Assets.Scripts.Common.Gadgets.Billing.Items;

namespace Assets.Scripts.Common.Gadgets.Billing.Requests
{
    public interface IGadgetRestorePurchasesRequest : IGadgetRequest
    {
        List<PurchasingResponse> Responses { get; }
    }
}
