using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    internal interface IGoogleMobileAdsBannerClient
    {
        // Create a Banner Ad from AdSize class
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Request a new ad for the Banner.
        void LoadAd(AdRequest request);

        // Show Ad that was loaded with CreateBannerView()
        void ShowBannerView();

        // Hide Ad
        void HideBannerView();

        // Destroy Ad
        void DestroyBannerView();
    }
}
