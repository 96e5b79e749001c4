/*
 * Vungle settings: the app IDs the SDK is started with on Android and on iOS.
 */
namespace Assets.Scripts.Common.Ads.Types.Vungle
{
    public interface IVAdsSettings : IAdsSettings
    {
        string AndroidAppId { get; }

        string IOSAppId { get; }
    }
}
