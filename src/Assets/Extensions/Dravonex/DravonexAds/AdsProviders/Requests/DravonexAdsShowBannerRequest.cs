/*
 * Handles a show-banner request synchronously in its constructor, using the provider's banner
 * state to choose whether to show the banner or finish at once.
 */
using System.ComponentModel;
using Assets.Scripts.Common.Ads;
using Assets.Scripts.Common.Ads.Requests;

namespace Assets.Extensions.Dravonex.DravonexAds.AdsProviders.Requests
{
    public class DravonexAdsShowBannerRequest : AdsShowBannerRequest<DravonexAdsProvider, IDravonexAdsSettings>
    {
        public DravonexAdsShowBannerRequest(DravonexAdsProvider provider)
            : base(provider)
        {
            switch (provider.BannerAdsProcessingType)
            {
                // A loaded banner is shown, and the request succeeds only if the provider's show
                // call does.
                case AdsProcessingType.Loaded:
                    this.show();
                    break;
                case AdsProcessingType.Undefined:
                case AdsProcessingType.Destroyed:
                case AdsProcessingType.Opened:
                    // A banner that is already opened counts as a success, while undefined or
                    // destroyed states fail; for example, Destroyed gives IsSuccess false.
                    this.IsSuccess = provider.BannerAdsProcessingType == AdsProcessingType.Opened;
                    this.IsComplete = true;
                    break;
                default:
                    throw new InvalidEnumArgumentException(
                        "provider.BannerAdsProcessingType",
                        (int)provider.BannerAdsProcessingType,
                        typeof(AdsProcessingType));
            }
        }

        private void show()
        {
            this.IsSuccess = this.Provider.ShowBannerInternal();
            this.IsComplete = true;
        }
    }
}
