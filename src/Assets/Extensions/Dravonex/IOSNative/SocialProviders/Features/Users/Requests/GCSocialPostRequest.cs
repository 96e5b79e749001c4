/*
 * Posts text and an image through the iOS social manager's Facebook post, with an app link built
 * from the configured app ID appended to the text. It waits for the connectivity check, then
 * subscribes to the post-result event. That event's outcome becomes the request result, and
 * Dispose removes the handler.
 */
using Assets.Scripts.Common.SocialPlatforms;
using Assets.Scripts.Common.SocialPlatforms.Features.Users.Requests;
using Assets.Extensions.Dravonex.IOSNative.SocialProviders.Features.Users;
using UnityEngine;
using Assets.Scripts.Common.Helper;

namespace Assets.Extensions.Dravonex.IOSNative.SocialProviders.Features.Users.Requests {
    public class GCSocialPostRequest : SocialPostRequest<GCSocialUsersProvider, GameCenterSocialPlatformProvider, IGameCenterSocialSettings> {
        #region Fields
        private bool isSubscribed;
        private string text;
        private Texture2D texture;
        #endregion

        public GCSocialPostRequest(string text, Texture2D texture, GCSocialUsersProvider provider) 
            : base(provider) {
            // The app path follows two line breaks: for example, "Nice score" becomes "Nice
            // score", then a blank line, then the path.
            this.text = text + "\n\n" + AppPathHelper.GetPath(AppPathHelper.PlathformType.IOS, AppPathHelper.TemplateType.HTTP, provider.PlatformProvider.Settings.AppID);
            this.texture = texture;
            // Unlike the leaderboard requests, this one does not check Game Center authentication
            // first.
            InternetConnectionStatusProvider.Instance.UpdateStatus(this, onUpdateInternetStatus);
        }

        #region Update
        private void onUpdateInternetStatus() {
            if (InternetConnectionStatusProvider.Instance.Status != ConnectionStatus.Connected) {
                IsSuccess = false;
                IsComplete = true;
                return;
            }

            IOSSocialManager.instance.OnFacebookPostResult += OnFacebookPostResult;
            isSubscribed = true;
            IOSSocialManager.instance.FacebookPost(text, texture);
        } 
        #endregion

        #region Callbacks
        private void OnFacebookPostResult(ISN_Result isnResult) {
            IsSuccess = isnResult.IsSucceeded;
            IsComplete = true;
        }
        #endregion

        public override void Dispose() {
            base.Dispose();
            if (isSubscribed)
                IOSSocialManager.instance.OnFacebookPostResult -= OnFacebookPostResult;
        }
    }
}
