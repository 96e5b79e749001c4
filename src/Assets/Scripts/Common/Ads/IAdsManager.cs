/*
 * What a provider sees of its ads manager: the enabled flag, coroutines, and the methods through
 * which it reports banner and interstitial state changes.
 */
namespace Assets.Scripts.Common.Ads
{
    using System.Collections;

    using UnityEngine;

    public interface IAdsManager
    {
        bool IsAdsEnable { get; }

        Coroutine StartCoroutine(IEnumerator enumerator);

        void StopCoroutine(IEnumerator enumerator);

        void AdInterstitialDestroyed(AdsType adsType);

        void AdInterstitialLoaded(AdsType adsType);

        void AdInterstitialOpened(AdsType adsType);

        void AdBannerDestroyed(AdsType adsType);

        void AdBannerLoaded(AdsType adsType);

        void AdBannerOpened(AdsType adsType);
    }
}
