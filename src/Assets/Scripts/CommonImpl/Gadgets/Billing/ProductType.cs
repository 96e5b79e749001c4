/*
 * Names purchasable products. Its values key the billing settings dictionaries.
 */
namespace Assets.Scripts.CommonImpl.Gadgets.Billing
{
    public enum ProductType
    {
        RemoveAds
    }
}
