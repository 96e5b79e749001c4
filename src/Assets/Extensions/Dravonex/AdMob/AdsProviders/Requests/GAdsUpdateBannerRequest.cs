/*
 * Requests a throttled reload during construction; the request completes at once and succeeds only
 * if the banner was shown and a load started.
 */
using Assets.Scripts.Common.Ads.Requests;

namespace Assets.Extensions.Dravonex.AdMob.AdsProviders.Requests
{
	public class GAdsUpdateBannerRequest : AdsUpdateBannerRequest<GAdsProvider, IGAdsSettings>
	{
		public GAdsUpdateBannerRequest(GAdsProvider provider) : base(provider)
		{
			IsSuccess = Provider.UpdateBannerInternal();
			IsComplete = true;
		}
	}
}
