/*
 * Billing of a platform: requests to list the products, buy one and restore purchases.
 */
using Assets.Scripts.Common.Gadgets.Billing.Items;
using Assets.Scripts.Common.Gadgets.Billing.Requests;

namespace Assets.Scripts.Common.Gadgets.Billing
{
    public interface IBillingProvider
    {
        IGadgetGetItemsRequest GetItems();
        IGadgetBuyItemsRequest BuyItem(Product product);
        IGadgetRestorePurchasesRequest RestorePurchases();
    }
}
