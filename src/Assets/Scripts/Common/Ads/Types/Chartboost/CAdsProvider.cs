/*
 * Drives Chartboost interstitials through a rotating list of configured locations. The constructor
 * hooks the SDK's static events and starts caching for the current location. The cache callback
 * marks the ad Loaded, a failure retries after ten seconds, and dismissal marks it Destroyed,
 * advances the location and caches again. Showing moves the state from Loaded to Opened, and
 * banner requests return null.
 */
using Assets.Scripts.Common.Ads.Requests;

namespace Assets.Scripts.Common.Ads.Types.Chartboost
{
    using System.Collections;
    using Dravonex;
    using ChartboostSDK;
    using UnityEngine;

    public class CAdsProvider : AdsProvider<ICAdsSettings>
    {
        /// <summary>
        /// Index into Settings.Locations of the location being cached or shown; moveNext keeps it
        /// in range.
        /// </summary>
        private int current;

        public CAdsProvider(IAdsManager manager, ICAdsSettings settings)
            : base(manager, settings, AdsType.Chartboost)
        {
            Chartboost.didFailToLoadInterstitial += this.didFailToLoadInterstitial;
            Chartboost.didDismissInterstitial += this.didDismissInterstitial;
            Chartboost.didCacheInterstitial += this.didCacheInterstitial;
            Chartboost.shouldDisplayInterstitial += this.shouldDisplayInterstitial;
            // With no locations there is nothing to index, so no load starts.
            if (this.Settings.Locations.Count > 0)
            {
                this.loadInterstitial();
            }
        }

        public override IAdsShowInterstitialRequest ShowInterstitial()
        {
            return new AdsShowInterstitialRequest<CAdsProvider, ICAdsSettings>(this);
        }

        public override IAdsShowBannerRequest ShowBanner()
        {
            return null;
        }

        public override IAdsHideBannerRequest HideBanner()
        {
            return null;
        }

        public override IAdsUpdateBannerRequest SetUpdatingBanner()
        {
            return null;
        }

        public override void OnSetEnable()
        {
            if (this.Manager.IsAdsEnable && this.Settings.Locations.Count > 0)
            {
                this.loadInterstitial();
            }
        }

        /// <summary>
        /// Refuses unless an ad is cached; marking the state Opened first makes repeat calls fail
        /// until the next load.
        /// </summary>
        public override bool ShowInterstitialInternal()
        {
            if (this.InterstitialAdsProcessingType != AdsProcessingType.Loaded)
            {
                return false;
            }

            this.InterstitialAdsProcessingType = AdsProcessingType.Opened;
            Chartboost.showInterstitial(this.Settings.Locations[this.current]);
            return true;
        }

        private void didFailToLoadInterstitial(CBLocation location, CBImpressionError error)
        {
            DebugController.Instance.Log("FAILED ChartboostSDK.Chartboost.cacheInterstitial: " + error);
            // Waits ten seconds, then loads the same location again, since current is unchanged.
            SyncCode.Instance.StartCoroutine(this.retryLoad());
        }

        private IEnumerator retryLoad()
        {
            yield return new WaitForSeconds(10);
            this.loadInterstitial();
        }

        private void loadInterstitial()
        {
            if (!this.Manager.IsAdsEnable)
            {
                return;
            }

            ChartboostSingleton.Instance.Load();
            // An ad the SDK already holds is marked Loaded at once, without waiting for the cache
            // callback.
            if (!Chartboost.hasInterstitial(this.Settings.Locations[this.current]))
            {
                DebugController.Instance.Log("Start ChartboostSDK.Chartboost.cacheInterstitial");
                Chartboost.cacheInterstitial(this.Settings.Locations[this.current]);
            }
            else
            {
                this.InterstitialAdsProcessingType = AdsProcessingType.Loaded;
            }
        }

        private void didDismissInterstitial(CBLocation location)
        {
            // Advancing before loading means the next ad comes from the following location; for
            // example, with three locations current goes 0, 1, 2, 0 across dismissals.
            this.InterstitialAdsProcessingType = AdsProcessingType.Destroyed;
            this.moveNext();
            this.loadInterstitial();
        }

        private void didCacheInterstitial(CBLocation location)
        {
            DebugController.Instance.Log("end ChartboostSDK.Chartboost.cacheInterstitial");
            this.InterstitialAdsProcessingType = AdsProcessingType.Loaded;
        }

        private bool shouldDisplayInterstitial(CBLocation location)
        {
            // The SDK asks this before displaying, so returning false suppresses the ad when ads
            // were disabled after the show request.
            return this.Manager.IsAdsEnable;
        }

        private void moveNext()
        {
            this.current++;

            if (this.current >= this.Settings.Locations.Count)
            {
                this.current = 0;
            }
        }
    }
}
