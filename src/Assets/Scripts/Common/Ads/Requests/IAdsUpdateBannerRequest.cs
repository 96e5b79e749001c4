/*
 * A request to reload the banner that is shown, as a provider hands it to the manager.
 */
namespace Assets.Scripts.Common.Ads.Requests
{
    public interface IAdsUpdateBannerRequest : IAdsRequest
    {
    }
}
