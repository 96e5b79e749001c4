/*
 * Handles a hide-banner request synchronously. The constructor checks the provider's banner state
 * and finishes the request before returning, so callers see IsComplete already set.
 */
using Assets.Scripts.Common.Ads;
using Assets.Scripts.Common.Ads.Requests;

namespace Assets.Extensions.Dravonex.DravonexAds.AdsProviders.Requests
{
    using System.ComponentModel;

    public class DravonexAdsHideBannerRequest : AdsHideBannerRequest<DravonexAdsProvider, IDravonexAdsSettings>
    {
        public DravonexAdsHideBannerRequest(DravonexAdsProvider provider)
            : base(provider)
        {
            switch (provider.BannerAdsProcessingType)
            {
                // Only an opened banner can be hidden, and success then depends on the provider's
                // own hide call.
                case AdsProcessingType.Opened:
                    this.hide();
                    break;
                // Any other known state completes as a failure without touching the provider.
                case AdsProcessingType.Undefined:
                case AdsProcessingType.Destroyed:
                case AdsProcessingType.Loaded:
                    this.IsSuccess = false;
                    this.IsComplete = true;
                    break;
                // Values outside the enum raise an exception.
                default:
                    throw new InvalidEnumArgumentException(
                        "provider.BannerAdsProcessingType",
                        (int)provider.BannerAdsProcessingType,
                        typeof(AdsProcessingType));
            }
        }

        private void hide()
        {
            this.IsSuccess = this.Provider.HideBannerInternal();
            this.IsComplete = true;
        }
    }
}
