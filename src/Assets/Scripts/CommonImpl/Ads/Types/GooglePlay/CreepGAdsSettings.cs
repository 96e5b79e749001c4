/*
 * Gathers the Google Mobile Ads banner settings in one constructor pass. It picks an ad unit ID by
 * the platform read from the shared platform settings and fixes a smart banner at the bottom, a
 * request tagged for child-directed treatment, and a 60-second banner update time.
 */
using Assets.Extensions.Dravonex.AdMob.AdsProviders;
using Assets.Scripts.Common;
using GoogleMobileAds.Api;
using Assets.Scripts.Common.PlatformConfigurations;

namespace Assets.Scripts.CommonImpl.Ads.Types.GooglePlay
{
	/// <summary>
	/// Creep google ads settings.
	/// </summary>
	public class CreepGAdsSettings : IGAdsSettings
	{
		private readonly string adUnitID;
		private readonly AdSize adSize;
		private readonly AdPosition adPosition;
		private readonly AdRequest adRequest;
		private readonly float updatingBannerTime;

		public CreepGAdsSettings()
		{
			var platformSettings = SettingsSingleton<PlatformSettings, PlatformSettings.PathSettings>.Instance;
			// GooglePlay and IOS each get their own ID, and any other platform falls back to the
			// default ID.
			if (platformSettings.PlatformType == PlatformType.GooglePlay)
				this.adUnitID = "YOUR_ADMOB_GOOGLE_PLAY_AD_UNIT_ID";
			else if (platformSettings.PlatformType == PlatformType.IOS)
				this.adUnitID = "YOUR_ADMOB_IOS_AD_UNIT_ID";
			else
				this.adUnitID = "YOUR_ADMOB_DEFAULT_AD_UNIT_ID";

			this.adSize = AdSize.SmartBanner;
			this.adPosition = AdPosition.Bottom;
			// The request is built once, and every read of AdRequest returns this same instance.
			this.adRequest = new AdRequest.Builder().TagForChildDirectedTreatment(true).Build();
			this.updatingBannerTime = 60f;
		}
			
		string IGAdsSettings.AdUnitId
		{
			get
			{
				return adUnitID;
			}
		}
		public AdSize AdSize
		{
			get
			{
				return adSize;
			}
		}

		public AdPosition AdPosition
		{
			get
			{
				return adPosition;
			}
		}

		public AdRequest AdRequest
		{
			get
			{
				return adRequest;
			}
		}

		public float UpdatingBannerTime
		{
			get
			{
				return updatingBannerTime;
			}
		}
	}
}
