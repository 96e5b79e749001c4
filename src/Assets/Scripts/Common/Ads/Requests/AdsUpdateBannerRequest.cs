/*
 * Base for update-banner requests, produced by SetUpdatingBanner; completion and success are left
 * to subclasses.
 */
namespace Assets.Scripts.Common.Ads.Requests
{
    public abstract class AdsUpdateBannerRequest<TProvider, TSettings> : AdsRequest<TProvider, TSettings>, IAdsUpdateBannerRequest where TProvider : AdsProvider<TSettings> where TSettings : IAdsSettings
    {
        #region Constructors and Destructors

        protected AdsUpdateBannerRequest(TProvider provider)
            : base(provider)
        {
        }

        #endregion
    }
}
