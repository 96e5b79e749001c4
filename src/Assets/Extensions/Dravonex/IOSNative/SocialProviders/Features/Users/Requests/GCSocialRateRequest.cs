/*
 * Opens the App Store rating page for the configured app ID once connectivity is confirmed.
 * Success is set right after the redirect call, so it only means the page was requested; nothing
 * from the user is awaited.
 */
using Assets.Scripts.Common.SocialPlatforms;
using Assets.Scripts.Common.SocialPlatforms.Features.Users.Requests;
using Assets.Extensions.Dravonex.IOSNative.SocialProviders.Features.Users;
using Assets.Scripts.Common.SocialPlatforms.Features.Users;

namespace Assets.Extensions.Dravonex.IOSNative.SocialProviders.Features.Users.Requests {
    public class GCSocialRateRequest : SocialRateRequest<GCSocialUsersProvider, GameCenterSocialPlatformProvider, IGameCenterSocialSettings> {
        public GCSocialRateRequest(GCSocialUsersProvider provider) 
            : base(provider) {
            // No authentication check is made, so rating works without a Game Center sign-in.
            InternetConnectionStatusProvider.Instance.UpdateStatus(this, onUpdateInternetStatus);
        }

        #region Update
        private void onUpdateInternetStatus() {
            if (InternetConnectionStatusProvider.Instance.Status != ConnectionStatus.Connected) {
                IsSuccess = false;
                IsComplete = true;
                return;
            }

            IOSNativeUtility.RedirectToAppStoreRatingPage(Provider.PlatformProvider.Settings.AppID);
            IsComplete = IsSuccess = true;
        } 
        #endregion
    }
}
