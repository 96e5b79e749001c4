/*
 * Shows banners and full-screen ads, falling back to the Dravonex type. Each request first
 * refreshes the connection status, goes straight to Dravonex when there is no connection, and
 * retries with Dravonex when the chosen network reports failure. The showedBanner field tracks
 * which banner type is up. Only a successful show sets it, the base manager's banner-destroyed
 * event clears it, and UpdateBanner and showBanner read it to skip or replace work.
 */
using System;
using System.Collections;
using UnityEngine;
using Assets.Scripts.Common.Ads;
using Assets.Scripts.Common.Ads.Responses;
using Assets.Scripts.Common.PlatformConfigurations;

namespace Assets.Scripts.CommonImpl.Ads
{
    public class CreepAdsManager : AdsManager<CreepAdsManager>
    {
        /// <summary>
        /// Undefined means no banner is known to be shown.
        /// </summary>
        private AdsType showedBanner;

        protected override void Init(GameObject root)
        {
            // Ads stay enabled unless the player has bought their removal, and the flag is set
            // before the base initialisation runs.
            IsAdsEnable = !Singleton<Game>.Instance.Player.AdsRemoved;
            // Subscribing here keeps showedBanner in step when a banner is destroyed outside this
            // class.
            OnAdBannerDestroyed += CreepsAdsManager_OnAdBannerDestroyed;
            base.Init(root);
        }


        /// <summary>
        /// Refreshes only the banner type that is currently shown and logs the outcome of each
        /// response.
        /// </summary>
        public void UpdateBanner()
        {
            // With nothing shown there is nothing to refresh, so no coroutine is started.
            if (showedBanner == AdsType.Undefined)
                return;
            StartCoroutine(UpdateBanners(
                (AdsResponse[] responses) => {
                    foreach (var response in responses)
                    {
                        Singleton<DebugController>.Instance.Log(
                            string.Format("update banner is {0} in {1}",
                            response.IsSuccess ? "succeeded" : "failed", response.Type));
                    }
            }, new AdsType[] { showedBanner }));
        }
        /// <summary>
        /// Requests a Google banner and falls back to Dravonex when offline or on failure. With
        /// force set, a banner of another type that is already up can be replaced.
        /// </summary>
        public void ShowGoogleAdsBanner(bool force = false)
        {
            Singleton<DebugController>.Instance.Log(
                string.Format("start show ga banner"));

            // The status is read inside the callback, after UpdateStatus has refreshed it.
            InternetConnectionStatusProvider.Instance.UpdateStatus(this, () =>
            {
                Singleton<DebugController>.Instance.Log(
                    string.Format("is {0}",
                    InternetConnectionStatusProvider.Instance.Status));

                if (InternetConnectionStatusProvider.Instance.Status == ConnectionStatus.Disconnected)
                {
                    StartCoroutine(showBanner(force, AdsType.Dravonex));
                }
                else
                {
                    // On failure this callback chains a second showBanner for Dravonex with the
                    // same force flag, so a failed Google request still ends in a banner attempt.
                    StartCoroutine(showBanner(force, AdsType.GoogleAds, (response) =>
                    {
                        if (!response.IsSuccess)
                        {
                            StartCoroutine(showBanner(force, AdsType.Dravonex));
                        }
                    }));
                }
			});
        }

        /// <summary>
        /// Coroutine that shows one banner type, hiding a different one first when forced, and then
        /// hands the show response to action whether or not it succeeded.
        /// </summary>
        IEnumerator showBanner(bool force, AdsType adsType, Action<AdsResponse> action = null)
        {
            Singleton<DebugController>.Instance.Log(
                string.Format("start show banner[{0}]", adsType));

            if (showedBanner != AdsType.Undefined)
            {
                // Without force, any shown banner blocks the request, and with force, asking for
                // the type already shown returns at once; action is not called in either case. For
                // example, if Dravonex is up, force is true and GoogleAds is asked for, Dravonex
                // is hidden before the Google show.
                if (!force || adsType == showedBanner)
                    yield break;
                // Yielding on the hide coroutine makes the new show wait until the old banner is
                // gone.
                yield return StartCoroutine(HideBanner((response) =>
                {
                    Singleton<DebugController>.Instance.Log(
                        string.Format("hide banner is {0} in {1}",
                        response.IsSuccess ? "succeeded" : "failed", response.Type));
                }, showedBanner));
            }
            yield return StartCoroutine(Singleton<CreepAdsManager>.Instance.ShowBanner((response) =>
            {
                Singleton<DebugController>.Instance.Log(
                        string.Format("show banner is {0} in {1}",
                        response.IsSuccess ? "succeeded" : "failed", response.Type));
                if (response.IsSuccess)
                {
                    // showedBanner changes only on success, so a failed show leaves it as it was.
                    showedBanner = adsType;
                }
                if (action != null)
                {
                    action(response);
                }
            }, adsType));
        }


        void CreepsAdsManager_OnAdBannerDestroyed(AdsType adstype)
        {
            // Any destroyed type clears the field, because only one banner is tracked at a time.
            showedBanner = AdsType.Undefined;
        }

        /// <summary>
        /// Shows a full-screen ad with the same offline and failure fallback to Dravonex, and
        /// action receives the final response.
        /// </summary>
        public void ShowCreepsInterstitial(AdsType adsType, Action<AdsResponse> action)
        {
            // Dravonex needs no connection check, so it is shown at once.
            if (adsType == AdsType.Dravonex)
            {
                showInterstitial(adsType, action);
                return;
            }

            InternetConnectionStatusProvider.Instance.UpdateStatus(this, () =>
            {
                Singleton<DebugController>.Instance.Log(
                    string.Format("is {0}",
                    InternetConnectionStatusProvider.Instance.Status));

                if (InternetConnectionStatusProvider.Instance.Status == ConnectionStatus.Disconnected)
                {
                    showInterstitial(AdsType.Dravonex, action);
                }
                else
                {
                    // Only a successful response reaches action here. A failure is replaced by the
                    // Dravonex attempt, and that attempt's response is passed on instead.
                    showInterstitial(adsType, (response) =>
                    {
                        if (response.IsSuccess)
                        {
                            if (action != null)
                            {
                                action(response);
                            }
                        }
                        else
                        {
                            showInterstitial(AdsType.Dravonex, action);
                        }
                    });
                }
			});
        }

        /// <summary>
        /// Starts the base interstitial coroutine, logs the result and then forwards it, with
        /// action allowed to be null.
        /// </summary>
        void showInterstitial(AdsType adsType, Action<AdsResponse> action)
        {
            StartCoroutine(ShowInterstitial((response) =>
            {
                Singleton<DebugController>.Instance.Log(
                        string.Format("show interstitial is {0} in {1}",
                        response.IsSuccess ? "succeeded" : "failed", response.Type));
                if (action != null)
                {
                    action(response);
                }
            }, adsType));
        }
    }
}
