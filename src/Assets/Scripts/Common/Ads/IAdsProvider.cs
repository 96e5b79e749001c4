/*
 * One ad network as the manager uses it: the AdsType it serves, the request factories (null where
 * the network has no such ad) and the notice that the enabled flag changed.
 */
namespace Assets.Scripts.Common.Ads
{
    using Assets.Scripts.Common.Ads.Requests;

    public interface IAdsProvider
    {
        AdsType AdsType { get; }

        void OnSetEnable();

        IAdsShowInterstitialRequest ShowInterstitial();

        IAdsShowBannerRequest ShowBanner();

        IAdsHideBannerRequest HideBanner();

        IAdsUpdateBannerRequest SetUpdatingBanner();
    }
}
