/*
 * Performs a banner update at once in the constructor, with no state check, then records the
 * provider's result and marks the request complete.
 */
using Assets.Scripts.Common.Ads.Requests;

namespace Assets.Extensions.Dravonex.DravonexAds.AdsProviders.Requests
{
    public class DravonexAdsUpdateBannerRequest : AdsUpdateBannerRequest<DravonexAdsProvider, IDravonexAdsSettings>
    {
        public DravonexAdsUpdateBannerRequest(DravonexAdsProvider provider)
            : base(provider)
        {
            this.IsSuccess = this.Provider.UpdateBannerInternal();
            this.IsComplete = true;        
        }
    }
}
