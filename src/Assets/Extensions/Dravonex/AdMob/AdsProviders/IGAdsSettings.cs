/*
 * AdMob banner settings: the ad unit, the banner size and position, the request each load sends,
 * and the least number of seconds between loads.
 */
using Assets.Scripts.Common.Ads;
using GoogleMobileAds.Api;

namespace Assets.Extensions.Dravonex.AdMob.AdsProviders
{
	public interface IGAdsSettings : IAdsSettings
	{
		string AdUnitId { get; }
		AdSize AdSize { get; }
		AdPosition AdPosition { get; }
		AdRequest AdRequest { get; }
		float UpdatingBannerTime { get; }
	}
}
