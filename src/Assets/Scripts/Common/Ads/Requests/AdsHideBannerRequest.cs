/*
 * Base for hide-banner requests that adds no logic, so a subclass must set IsComplete and
 * IsSuccess itself.
 */
namespace Assets.Scripts.Common.Ads.Requests
{
    public abstract class AdsHideBannerRequest<TProvider, TSettings> : AdsRequest<TProvider, TSettings>, IAdsHideBannerRequest where TProvider : AdsProvider<TSettings> where TSettings : IAdsSettings
    {
        #region Constructors and Destructors

        protected AdsHideBannerRequest(TProvider provider)
            : base(provider)
        {
        }

        #endregion
    }
}
