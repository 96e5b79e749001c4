/*
 * Base for one ad network's provider: it stores the manager, typed settings and the AdsType it
 * serves, and leaves request creation to subclasses. The manager calls the abstract request
 * factories from its request methods, and calls OnSetEnable when its enabled flag changes.
 * AdsShowInterstitialRequest calls ShowInterstitialInternal. Subclasses report the ad lifecycle by
 * assigning the two processing-type properties, which forward changes to the manager's events.
 */
namespace Assets.Scripts.Common.Ads
{
    using Assets.Scripts.Common.Ads.Requests;

    public abstract class AdsProvider<TSettings> : IAdsProvider
        where TSettings : IAdsSettings
    {
        #region Fields

        private readonly TSettings settings;
        private readonly AdsType adsType;
        private readonly IAdsManager manager;
        /// <summary>
        /// Both start at the enum's default value until a subclass assigns them.
        /// </summary>
        private AdsProcessingType interstitialAdsProcessingType;
        private AdsProcessingType bannerAdsProcessingType;

        #endregion

        #region Constructors and Destructors

        protected AdsProvider(IAdsManager manager, TSettings settings, AdsType adsType)
        {
            Singleton<DebugController>.Instance.Log(string.Format("start initalize {0} provider", adsType));
            this.manager = manager;
            this.settings = settings;
            this.adsType = adsType;
        }

        #endregion

        #region Public Properties

        public AdsType AdsType
        {
            get
            {
                return this.adsType;
            }
        }

        public AdsProcessingType InterstitialAdsProcessingType
        {
            get
            {
                return this.interstitialAdsProcessingType;
            }

            // Only a real change logs and notifies. Destroyed, Loaded and Opened each raise the
            // matching manager interstitial event; any other value, such as Undefined, is logged
            // without an event.
            protected set
            {
                var changed = this.interstitialAdsProcessingType != value;
                this.interstitialAdsProcessingType = value;
                if (!changed)
                {
                    return;
                }

                Singleton<DebugController>.Instance.Log(string.Format("InterstitialAdsProcessingType for {0} changed to {1} ", this.AdsType, value));
                switch (value)
                {
                    case AdsProcessingType.Destroyed:
                        this.manager.AdInterstitialDestroyed(this.AdsType);
                        break;
                    case AdsProcessingType.Loaded:
                        this.manager.AdInterstitialLoaded(this.AdsType);
                        break;

                    case AdsProcessingType.Opened:
                        this.manager.AdInterstitialOpened(this.AdsType);
                        break;
                }
            }
        }

        public AdsProcessingType BannerAdsProcessingType
        {
            get
            {
                return this.bannerAdsProcessingType;
            }

            // Same rule as the interstitial setter, but routed to the manager's banner events.
            protected set
            {
                var changed = this.bannerAdsProcessingType != value;
                this.bannerAdsProcessingType = value;
                if (!changed)
                {
                    return;
                }

                Singleton<DebugController>.Instance.Log(string.Format("BannerAdsProcessingType for {0} changed to {1} ", this.AdsType, value));
                switch (value)
                {
                    case AdsProcessingType.Destroyed:
                        this.manager.AdBannerDestroyed(this.AdsType);
                        break;
                    case AdsProcessingType.Loaded:
                        this.manager.AdBannerLoaded(this.AdsType);
                        break;

                    case AdsProcessingType.Opened:
                        this.manager.AdBannerOpened(this.AdsType);
                        break;
                }
            }
        }

        #endregion

        #region Properties

        protected TSettings Settings
        {
            get
            {
                return this.settings;
            }
        }

        protected IAdsManager Manager
        {
            get
            {
                return this.manager;
            }
        }

        #endregion

        #region Abstraction

        /// <summary>
        /// Factories called through the manager's ProcessRequest and ProcessRequests; a null return
        /// is reported as a failed response.
        /// </summary>
        public abstract IAdsShowInterstitialRequest ShowInterstitial();

        public abstract IAdsShowBannerRequest ShowBanner();

        public abstract IAdsHideBannerRequest HideBanner();

        public abstract IAdsUpdateBannerRequest SetUpdatingBanner();

        /// <summary>
        /// Called by the manager only when IsAdsEnable actually changes value.
        /// </summary>
        public abstract void OnSetEnable();

        /// <summary>
        /// Performs the actual interstitial display. AdsShowInterstitialRequest uses its return
        /// value as the request's success and only calls it while the interstitial state is Loaded.
        /// </summary>
        public abstract bool ShowInterstitialInternal();

        #endregion
    }
}
