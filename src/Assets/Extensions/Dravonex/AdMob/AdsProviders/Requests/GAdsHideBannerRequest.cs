/*
 * Hides the banner during construction, so the request is complete at once and succeeds only if
 * the banner was shown.
 */
using Assets.Scripts.Common.Ads.Requests;

namespace Assets.Extensions.Dravonex.AdMob.AdsProviders.Requests
{
	public class GAdsHideBannerRequest : AdsHideBannerRequest<GAdsProvider, IGAdsSettings>
	{
		public GAdsHideBannerRequest(GAdsProvider provider) : base(provider)
		{
			IsSuccess = Provider.HideBannerInternal();
			IsComplete = true;
		}
	}
}
