/*
 * Base for show-banner requests with no logic of its own; subclasses decide when IsComplete and
 * IsSuccess are set.
 */
namespace Assets.Scripts.Common.Ads.Requests
{
    public abstract class AdsShowBannerRequest<TProvider, TSettings> : AdsRequest<TProvider, TSettings>, IAdsShowBannerRequest where TProvider : AdsProvider<TSettings> where TSettings : IAdsSettings
    {
        #region Constructors and Destructors

        protected AdsShowBannerRequest(TProvider provider)
            : base(provider)
        {
        }

        #endregion
    }
}
