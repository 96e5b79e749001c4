/*
 * Posts text with an image through IOSSocialManager once the connection check reports Connected.
 * The constructor appends two line breaks and the app's HTTP link to the text, building the link
 * with AppPathHelper from the settings' AppID, then requests a status update. When connected,
 * onUpdateInternetStatus subscribes to OnFacebookPostResult before calling FacebookPost so the
 * result is not missed, and the result's IsSucceeded becomes IsSuccess. Dispose removes the
 * handler if it was added.
 */
using Assets.Scripts.Common.SocialPlatforms.Features.Users;
using Assets.Scripts.Common.SocialPlatforms.Features.Users.Requests;
using Assets.Scripts.Common.Helper;

using UnityEngine;
namespace Assets.Extensions.Dravonex.Amazon.SocialProviders.Features.Users.Requests
{
    public class GCSocialPostRequest : SocialPostRequest<GCSocialUsersProvider,
        GameCircleSocialPlatformProvider, IGameCircleSocialSettings>
    {

        #region Private members

        /// <summary>
        /// Set only on the connected path, so Dispose detaches the handler only when one was
        /// attached.
        /// </summary>
        private bool isSubscribed = false;
        private string text;
        private Texture2D texture;
        #endregion

        #region SocialPostRequest overrides

        public GCSocialPostRequest(string text, Texture2D texture, GCSocialUsersProvider provider) : base(provider)
        {
            this.text = text + "\n\n" + AppPathHelper.GetPath(AppPathHelper.PlathformType.Amazon, AppPathHelper.TemplateType.HTTP, provider.PlatformProvider.Settings.AppID);
            this.texture = texture;
          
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

            IOSSocialManager.instance.OnFacebookPostResult += OnFacebookPostResult;
            isSubscribed = true;
            IOSSocialManager.instance.FacebookPost(text, texture);
        }

        private void OnFacebookPostResult(ISN_Result isnResult)
        {
            IsSuccess = isnResult.IsSucceeded;
            IsComplete = true;
        }

        public override void Dispose()
        {
            base.Dispose();
            if (isSubscribed) IOSSocialManager.instance.OnFacebookPostResult -= OnFacebookPostResult;
        }
        #endregion
    }
}
