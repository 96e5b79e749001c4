using Assets.Extensions.Dravonex.DravonexAds.AdsProviders.Requests;
using Assets.Scripts.Common.Ads;
using Assets.Scripts.Common.Ads.Requests;

namespace Assets.Extensions.Dravonex.DravonexAds.AdsProviders
{
	/// <summary>
	/// Drives one banner and one interstitial through the base class's Loaded, Opened and Destroyed
	/// processing states. The constructor wires the close events and, when the manager has ads
	/// enabled, marks both ads Loaded and preloads them. OnSetEnable repeats that when ads are
	/// enabled; when they are disabled it closes whatever was open. The show and hide methods
	/// return false unless the state fits (Loaded to show, Opened to hide) and change the state
	/// before calling the ad. Close events return an opened ad to Loaded, and the interstitial is
	/// reloaded on the way.
	/// </summary>
	public class DravonexAdsProvider : AdsProvider<IDravonexAdsSettings>
	{
		private readonly DravonexBanner banner;
		private readonly DravonexInterstitial interstitial;
		public DravonexAdsProvider(IAdsManager manager, IDravonexAdsSettings settings) : base(manager, settings, AdsType.Dravonex)
		{
			banner = new DravonexBanner(settings);
			banner.OnClosed += onBannerClosed;
			interstitial = new DravonexInterstitial(settings);
			interstitial.OnClosed += onInterstitialClosed;
			if (setTypesByAdsEnable())
			{
				interstitial.Reload();
				banner.Update();
			}
		}

		public override IAdsShowInterstitialRequest ShowInterstitial()
		{
			return new AdsShowInterstitialRequest<DravonexAdsProvider, IDravonexAdsSettings>(this);
		}

		public override IAdsShowBannerRequest ShowBanner()
		{
			return new DravonexAdsShowBannerRequest(this);
		}

		public override IAdsHideBannerRequest HideBanner()
		{
			return new DravonexAdsHideBannerRequest(this);
		}

		public override IAdsUpdateBannerRequest SetUpdatingBanner()
		{
			return new DravonexAdsUpdateBannerRequest(this);
		}

		public override void OnSetEnable()
		{
			// Captured first because setTypesByAdsEnable overwrites both states; read afterwards
			// they would be Destroyed, and open ads would never be closed.
			var bannerOpened = BannerAdsProcessingType == AdsProcessingType.Opened;
			var interstitialOpened = InterstitialAdsProcessingType == AdsProcessingType.Opened;
			if (setTypesByAdsEnable())
			{
				interstitial.Reload();
				banner.Update();
				return;
			}
			if (bannerOpened)
			{
				banner.Close();
			}
			if (interstitialOpened)
			{
				interstitial.Close();
			}
		}

		public override bool ShowInterstitialInternal()
		{
			if (InterstitialAdsProcessingType != AdsProcessingType.Loaded)
			{
				return false;
			}
			// Set before Show so that any close reported after showing starts passes the Opened
			// check in onInterstitialClosed.
			InterstitialAdsProcessingType = AdsProcessingType.Opened;
			interstitial.Show();
			return true;
		}

		public bool ShowBannerInternal()
		{
			if (BannerAdsProcessingType != AdsProcessingType.Loaded)
			{
				return false;
			}
			BannerAdsProcessingType = AdsProcessingType.Opened;
			banner.Show();
			return true;
		}

		public bool HideBannerInternal()
		{
			if (BannerAdsProcessingType != AdsProcessingType.Opened)
			{
				return false;
			}
			// Set before Close so a close event from the banner is ignored by onBannerClosed;
			// ShowBannerInternal then returns false until setTypesByAdsEnable marks it Loaded
			// again.
			BannerAdsProcessingType = AdsProcessingType.Destroyed;
			banner.Close();
			return true;
		}

		public bool UpdateBannerInternal()
		{
			// banner.Update runs only while the banner is opened; otherwise the call returns false
			// without touching it.
			return BannerAdsProcessingType == AdsProcessingType.Opened && banner.Update();
		}

		private bool setTypesByAdsEnable()
		{
			// Example: with ads disabled, both states become Destroyed and the method returns
			// false, so callers skip the preload.
			BannerAdsProcessingType = Manager.IsAdsEnable ? AdsProcessingType.Loaded : AdsProcessingType.Destroyed;
			InterstitialAdsProcessingType = Manager.IsAdsEnable ? AdsProcessingType.Loaded : AdsProcessingType.Destroyed;
			return Manager.IsAdsEnable;
		}

		private void onInterstitialClosed()
		{
			// Ignores closes that don't follow a show, such as the Close from OnSetEnable after
			// the state was already set to Destroyed.
			if (InterstitialAdsProcessingType != AdsProcessingType.Opened) return;
			InterstitialAdsProcessingType = AdsProcessingType.Destroyed;
			interstitial.Reload();
			InterstitialAdsProcessingType = AdsProcessingType.Loaded;
		}

		private void onBannerClosed()
		{
			if (BannerAdsProcessingType != AdsProcessingType.Opened) return;
			BannerAdsProcessingType = AdsProcessingType.Destroyed;
			// The banner goes straight back to Loaded without a reload, and the Destroyed value
			// set just before is overwritten immediately.
			BannerAdsProcessingType = AdsProcessingType.Loaded;
		}
	}
}
