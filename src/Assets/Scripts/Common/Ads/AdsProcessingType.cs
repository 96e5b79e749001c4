/*
 * Lifecycle state of a provider's banner or interstitial: Undefined until set or while ads are
 * off, Destroyed while nothing is ready, Loaded when it may be shown, Opened while it is shown.
 */
namespace Assets.Scripts.Common.Ads
{
    public enum AdsProcessingType
    {
        Undefined,
        Destroyed,
        Loaded,
        Opened
    }
}
