/*
 * A show-banner request, as a provider hands it to the manager.
 */
namespace Assets.Scripts.Common.Ads.Requests
{
    public interface IAdsShowBannerRequest : IAdsRequest
    {
    }
}
