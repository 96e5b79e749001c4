/*
 * Abstract per-platform billing entry point that creates the three store requests: listing
 * products, buying one product and restoring purchases.
 */
using Assets.Scripts.Common.Gadgets.Billing.Items;
using Assets.Scripts.Common.Gadgets.Billing.Requests;

namespace Assets.Scripts.Common.Gadgets.Billing
{
    public abstract class BillingProvider<TGadgetProvider, TSettings>
        : GadgetSpecProvider<TGadgetProvider, TSettings>, IBillingProvider
        where TGadgetProvider : GadgetProvider<TSettings>
        where TSettings : IGadgetSettings
    {
        protected BillingProvider(TGadgetProvider gadgetProvider) : base(gadgetProvider)
        {
        }

        public abstract IGadgetGetItemsRequest GetItems();
        /// <summary>
        /// The product passed in is the one to buy, and the returned request carries the result.
        /// </summary>
        public abstract IGadgetBuyItemsRequest BuyItem(Product product);
        public abstract IGadgetRestorePurchasesRequest RestorePurchases();
    }
}
