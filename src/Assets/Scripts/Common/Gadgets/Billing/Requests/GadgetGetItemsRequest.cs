/*
 * Abstract request that asks a BillingProvider for its products. Products holds the result as a
 * string-keyed dictionary that each platform subclass supplies.
 */
using System.Collections.Generic;
using Assets.Scripts.Common.Gadgets.Billing.Items;

namespace Assets.Scripts.Common.Gadgets.Billing.Requests
{
    public abstract class GadgetGetItemsRequest<TProvider, TGadgetProvider, TSettings>
        : GadgetRequest<TProvider, TGadgetProvider, TSettings>,IGadgetGetItemsRequest
        where TProvider : BillingProvider<TGadgetProvider, TSettings>
        where TGadgetProvider : GadgetProvider<TSettings>
        where TSettings : IGadgetSettings
    {
        public abstract Dictionary<string, Product> Products { get; }

        protected GadgetGetItemsRequest(TProvider provider)
            : base(provider)
        {
        }
    }
}
