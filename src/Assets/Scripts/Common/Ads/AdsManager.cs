/*
 * Singleton base for an ads manager that owns one provider per AdsType and runs show and hide
 * requests against them. Init asks each plugin in the platform configuration for a provider and
 * registers the non-null ones. Providers report state changes back through the Destroyed, Loaded
 * and Opened methods, which raise the matching events. Each request method returns an IEnumerator
 * that does nothing until the caller runs it. When run, it builds a request from the provider,
 * yields ExecuteOperations while the request is unfinished, and always ends by invoking the
 * callback with an AdsResponse.
 */
namespace Assets.Scripts.Common.Ads
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    using Dravonex;

    using Assets.Scripts.Common.Ads.Requests;
    using Assets.Scripts.Common.Ads.Responses;
    using Assets.Scripts.Common.PlatformConfigurations;
    using Assets.Scripts.Common.Plugins;

    using UnityEngine;

    public abstract class AdsManager<T> : Singleton<T>, IAdsManager where T : AdsManager<T>
    {
        #region Fields

        /// <summary>
        /// Starts false, so ProcessRequest fails every request until IsAdsEnable is set to true.
        /// </summary>
        private bool isAdsEnable;

        #endregion

        #region Delegates

        public delegate void AdsEventHandler(AdsType adsType);

        #endregion

        #region Events

        public event AdsEventHandler OnAdInterstitialDestroyed;
        public event AdsEventHandler OnAdInterstitialLoaded;
        public event AdsEventHandler OnAdInterstitialOpened;

        public event AdsEventHandler OnAdBannerDestroyed;
        public event AdsEventHandler OnAdBannerLoaded;
        public event AdsEventHandler OnAdBannerOpened;

        #endregion

        #region Properties

        public bool IsAdsEnable
        {
            get
            {
                return this.isAdsEnable;
            }
            set
            {
                // Providers are told only on a real change; assigning the current value again does
                // nothing beyond the assignment.
                var changed = !Equals(value, this.isAdsEnable);
                this.isAdsEnable = value;

                if (!changed)
                {
                    return;
                }

                foreach (var provider in this.Providers.Values)
                {
                    provider.OnSetEnable();
                }
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Providers call this when their interstitial state changes. The event is raised only when
        /// a handler is attached, so with no subscribers the call does nothing.
        /// </summary>
        public void AdInterstitialDestroyed(AdsType adsType)
        {
            if (this.OnAdInterstitialDestroyed != null)
            {
                this.OnAdInterstitialDestroyed(adsType);
            }
        }

        public void AdInterstitialLoaded(AdsType adsType)
        {
            if (this.OnAdInterstitialLoaded != null)
            {
                this.OnAdInterstitialLoaded(adsType);
            }
        }

        public void AdInterstitialOpened(AdsType adsType)
        {
            if (this.OnAdInterstitialOpened != null)
            {
                this.OnAdInterstitialOpened(adsType);
            }
        }

        public void AdBannerDestroyed(AdsType adsType)
        {
            if (this.OnAdBannerDestroyed != null)
            {
                this.OnAdBannerDestroyed(adsType);
            }
        }

        public void AdBannerLoaded(AdsType adsType)
        {
            if (this.OnAdBannerLoaded != null)
            {
                this.OnAdBannerLoaded(adsType);
            }
        }

        public void AdBannerOpened(AdsType adsType)
        {
            if (this.OnAdBannerOpened != null)
            {
                this.OnAdBannerOpened(adsType);
            }
        }

        #endregion

        /// <summary>
        /// Explicit IAdsManager members that forward to the inherited StartCoroutine and
        /// StopCoroutine, so code holding only IAdsManager can run coroutines on this object.
        /// </summary>
        Coroutine IAdsManager.StartCoroutine(IEnumerator enumerator)
        {
            return this.StartCoroutine(enumerator);
        }

        void IAdsManager.StopCoroutine(IEnumerator enumerator)
        {
            this.StopCoroutine(enumerator);
        }
        #region Fields

        /// <summary>
        /// Keyed by AdsType, so there is at most one provider per type; AddProvider overwrites
        /// duplicates rather than rejecting them.
        /// </summary>
        protected Dictionary<AdsType, IAdsProvider> Providers = new Dictionary<AdsType, IAdsProvider>();

        #endregion

        #region Methods
        /// <summary>
        /// Plugins whose CreateAdsProvider returns null contribute nothing. If two plugins yield
        /// the same AdsType, the later one in Plugins replaces the earlier.
        /// </summary>
        protected override void Init(GameObject root)
        {
            var configuration = PlatformSettings.Instance.Configuration;

            foreach (IPlugin plugin in configuration.Plugins)
            {
                var provider = plugin.CreateAdsProvider(this);
                if (provider != null)
                {
                    this.AddProvider(provider);
                }
            }
        }

        /// <summary>
        /// Copies the provider keys in dictionary enumeration order; with no providers the result
        /// is an empty array.
        /// </summary>
        public virtual AdsType[] GetAvailableAdsTypes()
        {
            var result = new AdsType[this.Providers.Count];
            var i = 0;
            foreach (var adsType in this.Providers.Keys)
            {
                result[i] = adsType;
                i++;
            }
            return result;
        }

        public virtual bool ContainsAdsType(AdsType adsType)
        {
            return this.Providers.ContainsKey(adsType);
        }

        protected virtual void AddProvider(IAdsProvider provider)
        {
            this.Providers[provider.AdsType] = provider;
            Singleton<DebugController>.Instance.Log(
                "!!!!!!!!!!!!!!!AddProvider " + provider.GetType().Name + " [ " + provider.AdsType + "] !!!!!!!!!!!!"
                );
        }

        /// <summary>
        /// Routes a show-interstitial request to the provider for adsType; ProcessRequest decides
        /// the response passed to the callback.
        /// </summary>
        public virtual IEnumerator ShowInterstitial(Action<AdsResponse> callback, AdsType adsType)
        {
            return this.ProcessRequest(callback, adsType, provider => provider.ShowInterstitial());
        }

        protected virtual IEnumerator ShowBanner(Action<AdsResponse> callback, AdsType adsType)
        {
            return this.ProcessRequest(callback, adsType, provider => provider.ShowBanner());
        }

        protected virtual IEnumerator HideBanner(Action<AdsResponse> callback, AdsType adsType)
        {
            return this.ProcessRequest(callback, adsType, provider => provider.HideBanner());
        }

        protected virtual IEnumerator UpdateBanners(Action<AdsResponse[]> callback, params AdsType[] adsTypes)
        {
            return this.ProcessRequests(callback, adsTypes, provider => provider.SetUpdatingBanner());
        }

        protected virtual IEnumerator ProcessRequest(
            Action<AdsResponse> callback,
            AdsType adsType,
            Func<IAdsProvider, IAdsRequest> getter)
        {
            // A missing provider or disabled ads short-circuits with a failed response before the
            // getter runs, so the provider is never asked.
            if (!this.Providers.ContainsKey(adsType) || !this.IsAdsEnable)
            {
                callback(new AdsResponse(false, adsType));
                yield break;
            }

            IAdsRequest request = null;
            try
            {
                request = getter(this.Providers[adsType]);
                // A request that is already complete when created, as AdsShowInterstitialRequest
                // always is, is not waited on.
                if (request != null && !request.IsComplete())
                {
                    yield return this.ExecuteOperations(request);
                }
            }
            finally
            {
                // The finally block makes the callback fire once even when the getter or the wait
                // throws, or when the enumerator is disposed early. A null request maps to
                // failure; otherwise IsSuccess is read before Dispose.
                AdsResponse response;
                if (request != null)
                {
                    response = new AdsResponse(request.IsSuccess, adsType);
                    request.Dispose();
                }
                else
                {
                    response = new AdsResponse(false, adsType);
                }

                callback(response);
            }
        }

        /// <summary>
        /// Batch form: responses line up index for index with adsTypes, and all unfinished requests
        /// are passed together to a single ExecuteOperations. Types with no provider, or whose
        /// getter returns null, get a failed response, and IsAdsEnable is not consulted here.
        /// </summary>
        protected virtual IEnumerator ProcessRequests(
            Action<AdsResponse[]> callback,
            AdsType[] adsTypes,
            Func<IAdsProvider, IAdsRequest> getter)
        {
            var requests = new IAdsRequest[adsTypes.Length];
            try
            {
                for (var i = 0; i < adsTypes.Length; i++)
                {
                    var adsType = adsTypes[i];
                    requests[i] = this.Providers.ContainsKey(adsType) ? getter(this.Providers[adsType]) : null;
                }

                var syncOperations = new List<ISyncOperation>();
                foreach (var request in requests)
                {
                    if (request != null && !request.IsComplete())
                    {
                        syncOperations.Add(request);
                    }
                }

                if (syncOperations.Count > 0)
                {
                    yield return this.ExecuteOperations(syncOperations);
                }
            }
            finally
            {
                // Example: adsTypes [A, B] with only A registered gives responses [A: that
                // request's IsSuccess, B: false].
                var responses = new AdsResponse[requests.Length];
                for (var i = 0; i < requests.Length; i++)
                {
                    var request = requests[i];
                    if (request != null)
                    {
                        responses[i] = new AdsResponse(request.IsSuccess, adsTypes[i]);
                        request.Dispose();
                    }
                    else
                    {
                        responses[i] = new AdsResponse(false, adsTypes[i]);
                    }
                }

                callback(responses);
            }
        }

        #endregion
    }
}
