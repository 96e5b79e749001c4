/*
 * Authorizes the current user on GameCircle as a request that completes later. The constructor
 * first calls validateIsInited, which finishes at once when onlyValidate is set, or when a user is
 * already signed in and no other authorization is running. Otherwise it asks
 * InternetConnectionStatusProvider for a status update and continues in onUpdateInternetStatus.
 * That callback fails the request when offline. When connected, it subscribes to the provider's
 * OnAuthFinished and calls AuthorizeInternal, unless another request already holds the static
 * _currentRequest slot, in which case it only waits for that event. Dispose unsubscribes and frees
 * the slot if this request holds it.
 */
using Assets.Scripts.Common.SocialPlatforms.Features.Users;
using Assets.Scripts.Common.SocialPlatforms.Features.Users.Requests;


namespace Assets.Extensions.Dravonex.Amazon.SocialProviders.Features.Users.Requests
{
    public class GCSocialAuthorizeRequest : SocialAuthorizeRequest<GCSocialUsersProvider,
      GameCircleSocialPlatformProvider, IGameCircleSocialSettings>
    {

        #region Private members

        private readonly bool onlyValidate;
        /// <summary>
        /// Static, so every instance shares it: at most one request calls AuthorizeInternal at a
        /// time, and later ones only listen for the same OnAuthFinished.
        /// </summary>
        private static GCSocialAuthorizeRequest _currentRequest = null;
        private SocialUser user = null;
        private bool isSubscribed = false;
        #endregion

        #region SocialPlatformProviderRequest overrides

        public GCSocialAuthorizeRequest(bool onlyValidate, GCSocialUsersProvider provider) : base(provider)
        {
            this.onlyValidate = onlyValidate;
            if (validateIsInited()) return;

            InternetConnectionStatusProvider.Instance.UpdateStatus(this, onUpdateInternetStatus);
        }
        #endregion

        public override SocialUser User
        {
            get
            {
                return user;
            }
        }


        #region Private members

        private void onUpdateInternetStatus()
        {
            if (InternetConnectionStatusProvider.Instance.Status != ConnectionStatus.Connected)
            {
                IsSuccess = false;
                IsComplete = true;
                return;
            }

            if (validateIsInited()) return;

            Provider.OnAuthFinished += onAuthFinished;
            isSubscribed = true;
            if (_currentRequest != null) return;
            _currentRequest = this;
            Provider.AuthorizeInternal();
 
        }

        private void onAuthFinished()
        {
            IsSuccess = Provider.CurrentUser != null;
            user = Provider.CurrentUser;
            IsComplete = true;
            _currentRequest = null;
        }

        private bool validateIsInited()
        {
            if (!onlyValidate)
            {
                // Without onlyValidate, the request completes here only when a user exists and no
                // authorization is running; returning false lets the caller start one or join one.
                if (Provider.CurrentUser == null || _currentRequest != null) return false;
            }

            user = Provider.CurrentUser;
            IsSuccess = user != null;
            IsComplete = true;
            return true;
        }

        public override void Dispose()
        {
            base.Dispose();
            if (isSubscribed) Provider.OnAuthFinished -= onAuthFinished;
            if (_currentRequest == this) _currentRequest = null;
        }
        #endregion
    }
}
