/*
 * Opens the app's rating page once the connection check reports Connected. The page address comes
 * from AppPathHelper with PlathformType.Amazon, the Internal template and the settings' AppID.
 * Offline, the request completes as failed; connected, it completes as successful right after
 * opening the page, without waiting for any user action.
 */
using Assets.Scripts.Common.SocialPlatforms.Features.Users;
using Assets.Scripts.Common.SocialPlatforms.Features.Users.Requests;
using Assets.Scripts.Common.Helper;
namespace Assets.Extensions.Dravonex.Amazon.SocialProviders.Features.Users.Requests
{
    public class GCSocialRateRequest : SocialRateRequest<GCSocialUsersProvider,
        GameCircleSocialPlatformProvider, IGameCircleSocialSettings>
    {

        #region SocialRateRequest's methods


        public GCSocialRateRequest(GCSocialUsersProvider provider) : base(provider)
        {
            InternetConnectionStatusProvider.Instance.UpdateStatus(this, onUpdateInternetStatus);
          
        }

        private void onUpdateInternetStatus()
        {
            if (InternetConnectionStatusProvider.Instance.Status != ConnectionStatus.Connected)
            {
                IsSuccess = false;
                IsComplete = true;
                return;
            }

            AndroidNativeUtility.OpenAppRatingPage(AppPathHelper.GetPath(AppPathHelper.PlathformType.Amazon, AppPathHelper.TemplateType.Internal, Provider.PlatformProvider.Settings.AppID));
            IsComplete = IsSuccess = true;
        }
        #endregion
    }
}
