/*
 * Billing entry point for Android, where each call builds a new request for listing products,
 * buying one product or restoring purchases, passing this provider in. It also holds the Products
 * dictionary, keyed by product ID, which starts null and is filled by a get-items request. Because
 * that dictionary is shared, later get-items requests complete at once instead of loading the
 * store again.
 */
using Assets.Scripts.Common.Gadgets.Billing;
using Assets.Scripts.Common.Gadgets.Billing.Requests;
using Assets.Extensions.Dravonex.AndroidNative.GadgetProviders.Billing.Requests;
using Assets.Scripts.Common.Gadgets.Billing.Items;
using System.Collections.Generic;
namespace Assets.Extensions.Dravonex.AndroidNative.GadgetProviders.Billing
{
    public class AndroidBillingProvider : BillingProvider<AndroidGadgetProvider, IAndroidGadgetSetting>
    {

        #region Private members

        private Dictionary<string, Product> products;
        #endregion

        #region BillingProvider members

        public AndroidBillingProvider(AndroidGadgetProvider provider) : base(provider) { }
        public override IGadgetGetItemsRequest GetItems()
        {
            return new AndroidGadgetGetItemsRequest(this);
        }

        public override IGadgetBuyItemsRequest BuyItem(Product product)
        {
            return new AndroidGadgetBuyItemsRequest(product, this);
        }

        public override IGadgetRestorePurchasesRequest RestorePurchases()
        {
            return new AndroidGadgetRestorePurchasesRequest(this);
        }
        #endregion

        public Dictionary<string, Product> Products { get { return products; } set { products = value; } }
    }
}
