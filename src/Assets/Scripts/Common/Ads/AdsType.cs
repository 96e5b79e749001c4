/*
 * The ad networks a provider can serve; the manager keys its providers by this type. Undefined
 * stands for no network, such as no banner shown.
 */
namespace Assets.Scripts.Common.Ads
{
    public enum AdsType
    {
        Undefined,
        GoogleAds,
        Dravonex,
        Chartboost,
        Vungle
    }
}
