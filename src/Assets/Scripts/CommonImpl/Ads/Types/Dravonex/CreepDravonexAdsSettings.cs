/*
 * Supplies fixed resource paths for the Dravonex banner and interstitial prefabs and their
 * folders, plus a banner change interval, through read-only properties that the constructor sets
 * once.
 */
using Assets.Scripts.Common.Ads;
using Assets.Extensions.Dravonex.DravonexAds.AdsProviders;

namespace Assets.Scripts.CommonImpl.Ads.Types.Dravonex
{
	/// <summary>
	/// Creep dravonex ads settings.
	/// </summary>
    class CreepDravonexAdsSettings : IDravonexAdsSettings
    {
		private readonly string bannersPrefabPath;

		private readonly string bannersFolder;

		/// <summary>
		/// Seconds between banner changes, fixed at 60 by the constructor.
		/// </summary>
		private readonly int changeBannerAfterSeconds;

		private readonly string interstitialsPrefabPath;

		private readonly string interstitialsFolder;

		/// <summary>
		/// All values are fixed here and the fields are readonly, so changing a path or the
		/// interval means editing this constructor.
		/// </summary>
		public CreepDravonexAdsSettings()
		{
			this.bannersPrefabPath = "Prefabs/Common/Ads/BannerRoot";
			this.bannersFolder = "Prefabs/Common/Ads/Banners";
			this.changeBannerAfterSeconds = 60;
			this.interstitialsPrefabPath = "Prefabs/Common/Ads/InterstitialRoot";
			this.interstitialsFolder = "Prefabs/Common/Ads/Interstitials";
		}

		public string BannersFolder
		{ 
			get
			{
				return bannersFolder;
			}
		}

		public string BannersPrefabPath
		{
			get
			{
				return bannersPrefabPath;
			}
		}

		/// <summary>
		/// Returned unchanged, so a value of 60 reaches the consumer as 60 seconds.
		/// </summary>
		public int ChangeBannerAfterSeconds
		{
			get
			{
				return changeBannerAfterSeconds;
			}
		}

		public string InterstitialsFolder
		{
			get
			{
				return interstitialsFolder;
			}
		}

		public string InterstitialsPrefabPath
		{
			get
			{
				return interstitialsPrefabPath;
			}
		}
	}
}
