/*
 * A show-interstitial request, as a provider hands it to the manager.
 */
namespace Assets.Scripts.Common.Ads.Requests
{
    public interface IAdsShowInterstitialRequest : IAdsRequest
    {
    }
}
