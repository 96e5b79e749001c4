/*
 * Hands out billing request objects for the iOS gadget provider and holds the product catalogue
 * they share. GetItems, BuyItem and RestorePurchases each build a new request, and each request
 * starts its own work in its constructor. The get-items request fills Products, which stays null
 * until a store load succeeds.
 */
using System.Collections.Generic;
using Assets.Extensions.Dravonex.IOSNative.GadgetProviders.Billing.Requests;
using Assets.Scripts.Common.Gadgets.Billing;
using Assets.Scripts.Common.Gadgets.Billing.Items;
using Assets.Scripts.Common.Gadgets.Billing.Requests;

namespace Assets.Extensions.Dravonex.IOSNative.GadgetProviders.Billing
{
    public class IOSBillingProvider : BillingProvider<IOSGadgetProvider, IIOSGadgetSetting>
    {
        /// <summary>
        /// Null means the catalogue is not loaded yet; the get-items request checks it so it can
        /// skip a second store load.
        /// </summary>
        private Dictionary<string, Product> products;

        public IOSBillingProvider(IOSGadgetProvider provider)
            : base(provider)
        {
        }

        public override IGadgetGetItemsRequest GetItems()
        {
            return new IOSGadgetGetItemsRequest(this);
        }

        public override IGadgetBuyItemsRequest BuyItem(Product product)
        {
            return new IOSGadgetBuyItemsRequest(product, this);
        }

        public override IGadgetRestorePurchasesRequest RestorePurchases()
        {
            return new IOSGadgetRestorePurchasesRequest(this);
        }

        public Dictionary<string, Product> Products
        {
            get { return products; }
            set { products = value; }
        }
    }
}
