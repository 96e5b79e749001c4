/*
 * Concrete interstitial request that finishes inside its constructor, so the manager never waits
 * on it. If the provider's interstitial state is Loaded, it calls ShowInterstitialInternal and
 * takes its result as success; Undefined, Destroyed or Opened fail at once. Any other enum value
 * throws InvalidEnumArgumentException, which ProcessRequest's finally turns into a failed callback
 * before the exception propagates.
 */
namespace Assets.Scripts.Common.Ads.Requests
{
    using System.ComponentModel;

    public class AdsShowInterstitialRequest<TProvider, TSettings> : AdsRequest<TProvider, TSettings>, IAdsShowInterstitialRequest where TProvider : AdsProvider<TSettings> where TSettings : IAdsSettings
    {
        #region Constructors and Destructors

        public AdsShowInterstitialRequest(TProvider provider)
            : base(provider)
        {
            switch (provider.InterstitialAdsProcessingType)
            {
                case AdsProcessingType.Loaded:
                    this.show();
                    break;
                case AdsProcessingType.Undefined:
                case AdsProcessingType.Destroyed:
                case AdsProcessingType.Opened:
                    this.IsSuccess = false;
                    this.IsComplete = true;
                    break;
                default:
                    throw new InvalidEnumArgumentException(
                        "provider.InterstitialAdsProcessingType",
                        (int)provider.InterstitialAdsProcessingType,
                        typeof(AdsProcessingType));
            }
        }

        private void show()
        {
            this.IsSuccess = this.Provider.ShowInterstitialInternal();
            this.IsComplete = true;
        }

        #endregion
    }
}
