/*
 * Drives Vungle interstitial ads through a small state cycle. load marks the ad Destroyed,
 * initializes the SDK and moves to Loaded if an ad is already available; the cached-ad event can
 * make that move later. Showing moves Loaded to Opened and plays the ad, and the end event of an
 * opened ad triggers another load. Handlers are attached before the first load. Banner operations
 * are not offered.
 */
using Assets.Scripts.Common.Ads.Requests;

namespace Assets.Scripts.Common.Ads.Types.Vungle {
    public class VAdsProvider : AdsProvider<IVAdsSettings> {
        #region Constructors
        public VAdsProvider(IAdsManager manager, IVAdsSettings settings) :
            base(manager, settings, AdsType.Vungle) {
            global::Vungle.onAdStartedEvent += onAdStartedEvent;
            global::Vungle.onAdEndedEvent += onAdEndedEvent;
            global::Vungle.onAdViewedEvent += onAdViewedEvent;
            global::Vungle.onCachedAdAvailableEvent += onCachedAdAvailableEvent;
            load();
        }
        #endregion

        #region Requests
        public override IAdsShowInterstitialRequest ShowInterstitial() {
            return new AdsShowInterstitialRequest<VAdsProvider, IVAdsSettings>(this);
        }

        public override IAdsShowBannerRequest ShowBanner() {
            // Every banner request returns null, and callers must check for it.
            return null;
        }

        public override IAdsHideBannerRequest HideBanner() {
            return null;
        }

        public override IAdsUpdateBannerRequest SetUpdatingBanner() {
            return null;
        }
        #endregion

        #region Controller Callbacks
        public override void OnSetEnable() {
            load();
        }
        #endregion

        #region Methods
        public override bool ShowInterstitialInternal() {
            // Playing is refused unless an ad is loaded, so a second call while the ad is Opened
            // returns false.
            if (InterstitialAdsProcessingType != AdsProcessingType.Loaded)
                return false;
            InterstitialAdsProcessingType = AdsProcessingType.Opened;
            global::Vungle.playAd(false, string.Empty);
            return true;
        }
        #endregion

        #region Callbacks
        private void onAdStartedEvent() {
            DebugController.Instance.Log("Vungle onAdStartedEvent");
        }

        private void onAdEndedEvent() {
            // An end event for an ad not opened through this provider is ignored, so no reload
            // starts.
            if (InterstitialAdsProcessingType != AdsProcessingType.Opened)
                return;

            DebugController.Instance.Log("Vungle onAdEndedEvent");
            load();
        }

        private void load() {
            // With ads disabled the state stays as it is; OnSetEnable runs load again later.
            if (!Manager.IsAdsEnable)
                return;
            InterstitialAdsProcessingType = AdsProcessingType.Destroyed;
            global::Vungle.init(Settings.AndroidAppId, Settings.IOSAppId);

            if (global::Vungle.isAdvertAvailable())
                loaded();
        }

        private void onAdViewedEvent(double timeWatched, double totalDuration) {
            DebugController.Instance.Log(string.Format("Vungle onAdViewedEvent [timeWatched: {0}, totalDuration: {1}]", timeWatched, totalDuration));
        }

        private void onCachedAdAvailableEvent() {
            DebugController.Instance.Log("Vungle onCachedAdAvailableEvent");
            // Only a provider waiting in Destroyed moves to Loaded, so this event never interrupts
            // an opened ad.
            if (InterstitialAdsProcessingType != AdsProcessingType.Destroyed)
                return;
            loaded();
        }

        private void loaded() {
            // Sound is switched off in the SDK each time an ad becomes ready.
            global::Vungle.setSoundEnabled(false);
            InterstitialAdsProcessingType = AdsProcessingType.Loaded;
        }
        #endregion
    }
}
