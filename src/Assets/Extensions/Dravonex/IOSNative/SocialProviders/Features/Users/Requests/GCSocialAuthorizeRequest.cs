/*
 * Signs the player in to Game Center, or reports an existing sign-in. A static field marks the one
 * request that has started initialization. Later requests subscribe to the users provider's auth
 * event and complete together when it fires. If Game Center is already initialized and no sign-in
 * is pending, the request completes at once with the current user.
 */
using Assets.Scripts.Common.SocialPlatforms.Features.Users;
using Assets.Scripts.Common.SocialPlatforms.Features.Users.Requests;

namespace Assets.Extensions.Dravonex.IOSNative.SocialProviders.Features.Users.Requests {
    public class GCSocialAuthorizeRequest : SocialAuthorizeRequest<GCSocialUsersProvider, GameCenterSocialPlatformProvider, IGameCenterSocialSettings> {
        #region Fields
        /// <summary>
        /// Shared by all instances; it is non-null while an initialization started by one request
        /// is pending.
        /// </summary>
        private static GCSocialAuthorizeRequest _currentRequest;
        private SocialUser user;
        private bool isSubscribed;
        #endregion

        public GCSocialAuthorizeRequest(GCSocialUsersProvider provider) 
            : base(provider) {
            if (validateIsInited())
                return;

			InternetConnectionStatusProvider.Instance.UpdateStatus(this, onUpdateInternetStatus);
        }

        #region Properties
        public override SocialUser User {
            get {
                return user;
            }
        }
        #endregion

        #region Update

        private void onUpdateInternetStatus() {
            if (InternetConnectionStatusProvider.Instance.Status != ConnectionStatus.Connected) {
                IsSuccess = false;
                IsComplete = true;
                return;
            }
            
            if (validateIsInited())
                return;

            Provider.OnAuthFinished += onAuthFinished;
            isSubscribed = true;
            // A pending request has already called init, so this one only waits for the shared
            // event.
            if (_currentRequest != null)
                return;

            _currentRequest = this;
            GameCenterManager.init();
        }

        #endregion

        #region Callbacks

        private void onAuthFinished() {
            IsSuccess = Provider.CurrentUser != null;
            user = Provider.CurrentUser;
            IsComplete = true;

			// Clearing the marker lets later requests take the already-initialized shortcut.
			_currentRequest = null;
		}

        #endregion

        #region Private Methods

        private bool validateIsInited() {
            // Returns false when Game Center is not yet initialized or a sign-in is pending, so
            // the caller goes on to wait.
            if (!GameCenterManager.IsInited || _currentRequest != null)
                return false;

            user = Provider.CurrentUser;
            IsSuccess = user != null;
            IsComplete = true;
            return true;
        }

        #endregion

        public override void Dispose() {
            base.Dispose();
            if (isSubscribed)
                Provider.OnAuthFinished -= onAuthFinished;
        }
    }
}
