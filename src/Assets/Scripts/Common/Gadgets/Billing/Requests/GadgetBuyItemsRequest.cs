/*
 * Abstract request for buying one product through a BillingProvider. The generic constraints tie
 * the request, its provider and that provider's settings to one platform.
 */
using Assets.Scripts.Common.Gadgets.Billing.Items;

namespace Assets.Scripts.Common.Gadgets.Billing.Requests
{
    public abstract class GadgetBuyItemsRequest<TProvider, TGadgetProvider, TSettings>
        : GadgetRequest<TProvider, TGadgetProvider, TSettings>, IGadgetBuyItemsRequest
        where TProvider : BillingProvider<TGadgetProvider, TSettings>
        where TGadgetProvider : GadgetProvider<TSettings>
        where TSettings : IGadgetSettings
    {
        public abstract PurchasingResponse Response { get; }

        protected GadgetBuyItemsRequest(TProvider provider)
            : base(provider)
        {
        }
    }
}
