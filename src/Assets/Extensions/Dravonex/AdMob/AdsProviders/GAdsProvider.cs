/*
 * Moves one Google Mobile Ads banner through BannerAdsProcessingType: Destroyed while a load is
 * pending, Loaded when it is ready, and Opened while it is shown. The request objects call the
 * Internal methods, which check the state before they act. Every load goes through the
 * time-throttled updateBanner, and the banner view's events move the state forward or schedule a
 * retry.
 */
using System;
using System.Collections;
using Assets.Extensions.Dravonex.AdMob.AdsProviders.Requests;
using Assets.Scripts.Common.Ads;
using Assets.Scripts.Common.Ads.Requests;
using GoogleMobileAds.Api;
using UnityEngine;

namespace Assets.Extensions.Dravonex.AdMob.AdsProviders
{
	public class GAdsProvider : AdsProvider<IGAdsSettings>
	{
		private readonly BannerView bannerView;
		
		/// <summary>
		/// Minimum number of seconds between loads, clamped to 30 through 120: a setting of 10
		/// gives 30, 300 gives 120, and 60 stays 60.
		/// </summary>
		private readonly float updatingBannerTime;
		
		/// <summary>
		/// Stays at its default until the first load, so the first throttle check always passes.
		/// </summary>
		private DateTime lastUpdateBanner;

		public event Action BannerAdLoaded;
		
		public GAdsProvider(IAdsManager manager, IGAdsSettings settings)
			: base(manager, settings, AdsType.GoogleAds)
		{
			updatingBannerTime = Mathf.Min(Mathf.Max(Settings.UpdatingBannerTime, 30.0f), 120.0f);
			bannerView = new BannerView(Settings.AdUnitId, Settings.AdSize, Settings.AdPosition);
			bannerView.Hide();
			bannerView.AdClosed += onBannerViewClosed;
			bannerView.AdLoaded += onBannerViewLoaded;
			bannerView.AdFailedToLoad += onBannerViewFailedToLoad;
			BannerAdsProcessingType = AdsProcessingType.Destroyed;
			updateBanner();
		}

		public override IAdsShowInterstitialRequest ShowInterstitial()
		{
			return null;
		}

		public override IAdsShowBannerRequest ShowBanner()
		{
			return new GAdsShowBannerRequest(this);
		}

		public override IAdsHideBannerRequest HideBanner()
		{
			return new GAdsHideBannerRequest(this);
		}

		public override IAdsUpdateBannerRequest SetUpdatingBanner()
		{
			return new GAdsUpdateBannerRequest(this);
		}

		/// <summary>
		/// Undefined makes show requests and load events do nothing until ads are enabled again,
		/// which restarts loading past the throttle.
		/// </summary>
		public override void OnSetEnable()
		{
			if (Manager.IsAdsEnable)
			{
				BannerAdsProcessingType = AdsProcessingType.Destroyed;
				lastUpdateBanner = DateTime.Now.AddSeconds(-updatingBannerTime);
				updateBanner();
			}
			else
			{
				bannerView.Hide();
				BannerAdsProcessingType = AdsProcessingType.Undefined;
			}
		}

		public override bool ShowInterstitialInternal()
		{
			return false;
		}
		
		public bool ShowBannerInternal()
		{
			if (BannerAdsProcessingType != AdsProcessingType.Loaded) return false;
			BannerAdsProcessingType = AdsProcessingType.Opened;
			bannerView.Show();
			return true;
		}
		
		public bool HideBannerInternal()
		{
			if (BannerAdsProcessingType != AdsProcessingType.Opened) return false;
			// Moves back to Destroyed rather than Loaded and starts a load past the throttle, so
			// the banner cannot be shown again until that load finishes.
			BannerAdsProcessingType = AdsProcessingType.Destroyed;
			bannerView.Hide();
			lastUpdateBanner = DateTime.Now.AddSeconds(-updatingBannerTime);
			updateBanner();
			return true;
		}
		
		public bool UpdateBannerInternal()
		{
			// The loaded handler only promotes from Destroyed, so reloading a banner that is shown
			// leaves the state at Opened.
			return (BannerAdsProcessingType == AdsProcessingType.Opened && updateBanner());
		}
		
		private void onBannerViewClosed(object sender, EventArgs e)
		{
			if (BannerAdsProcessingType != AdsProcessingType.Opened) return;
			BannerAdsProcessingType = AdsProcessingType.Destroyed;
			updateBanner();
		}

		private bool updateBanner()
		{
			// With a 60-second interval and the last update at second 0, a call at second 45
			// returns false; a call at second 60 or later starts a load.
			if (!Manager.IsAdsEnable || lastUpdateBanner.AddSeconds(updatingBannerTime) > DateTime.Now) return false;
			lastUpdateBanner = DateTime.Now;
			DebugController.Instance.Log("start load GoogleAds banner");
			bannerView.LoadAd(Settings.AdRequest);
			return true;
		}

		private void onBannerViewLoaded(object sender, EventArgs e)
		{
			lastUpdateBanner = DateTime.Now;
			DebugController.Instance.Log("end load GoogleAds banner");
			if (BannerAdsProcessingType != AdsProcessingType.Destroyed) return;
			BannerAdsProcessingType = AdsProcessingType.Loaded;
			if (BannerAdLoaded != null) BannerAdLoaded();
		}
		
		private void onBannerViewFailedToLoad(object sender, AdFailedToLoadEventArgs e)
		{
			// Only failures of a pending load are retried; a failed refresh of a shown banner is
			// dropped.
			if (BannerAdsProcessingType != AdsProcessingType.Destroyed) return;
			DebugController.Instance.LogError("onBannerViewFailedToLoad GoogleAds: " + e.Message);
			Manager.StartCoroutine(retryLoadBanner());
		}

		private IEnumerator retryLoadBanner()
		{
			yield return new WaitForSeconds(10);
			// Backdating the stamp by one interval lets the throttle pass, but the call still
			// stops if ads were disabled in the meantime.
			lastUpdateBanner = DateTime.Now.AddSeconds(-updatingBannerTime);
			updateBanner();
		}
	}
}
