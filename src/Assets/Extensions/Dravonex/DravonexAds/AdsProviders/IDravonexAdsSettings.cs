/*
 * House ads settings: the Resources paths of the banner and interstitial root prefabs and of the
 * folders their ads are taken from, and the seconds after which the banner changes.
 */
using Assets.Scripts.Common.Ads;

namespace Assets.Extensions.Dravonex.DravonexAds.AdsProviders
{
	public interface IDravonexAdsSettings : IAdsSettings
	{
		string BannersPrefabPath { get; }
		string BannersFolder { get; }
		int ChangeBannerAfterSeconds { get; }
		string InterstitialsPrefabPath { get; }
		string InterstitialsFolder { get; }
	}
}
