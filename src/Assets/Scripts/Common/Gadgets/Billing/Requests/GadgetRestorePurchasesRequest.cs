/*
 * Abstract request for restoring earlier purchases. Unlike a single purchase, its result is a list
 * of PurchasingResponse entries rather than one response.
 */
using System.Collections.Generic;
using Assets.Scripts.Common.Gadgets.Billing.Items;

namespace Assets.Scripts.Common.Gadgets.Billing.Requests
{
    public abstract class GadgetRestorePurchasesRequest<TProvider, TGadgetProvider, TSettings>
        : GadgetRequest<TProvider, TGadgetProvider, TSettings>,
        IGadgetRestorePurchasesRequest
        where TProvider : BillingProvider<TGadgetProvider, TSettings>
        where TGadgetProvider : GadgetProvider<TSettings>
        where TSettings : IGadgetSettings
    {
        public abstract List<PurchasingResponse> Responses { get; }

        protected GadgetRestorePurchasesRequest(TProvider provider)
            : base(provider)
        {
        }
    }
}
