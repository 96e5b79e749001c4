/*
 * Shows the banner during construction, so the request is complete at once and succeeds only if
 * a loaded banner was shown.
 */
using Assets.Scripts.Common.Ads.Requests;

namespace Assets.Extensions.Dravonex.AdMob.AdsProviders.Requests
{
	public class GAdsShowBannerRequest : AdsShowBannerRequest<GAdsProvider, IGAdsSettings>
	{
		public GAdsShowBannerRequest(GAdsProvider provider) : base(provider)
		{
			IsSuccess = Provider.ShowBannerInternal();
			IsComplete = true;
		}
	}
}
