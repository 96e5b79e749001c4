using Assets.Extensions.Dravonex.AndroidNative.SocialProviders.Features.Users;
using Assets.Scripts.Common.SocialPlatforms;
using Assets.Scripts.Common.SocialPlatforms.Features.Users;
using Assets.Scripts.Common.SocialPlatforms.Features.Users.Requests;

namespace Assets.Extensions.Dravonex.AndroidNative.SocialProviders.Features.Users.Requests
{
	/// <summary>
	/// Signs the player in to Google Play, or only reports the current user when onlyValidate is
	/// set. It completes at once if already connected or validating; otherwise it waits for the
	/// internet check, subscribes to the provider's OnAuthFinished and starts a connection. A
	/// static field makes just the first waiting request call connect, while later ones wait for
	/// the same event. Completion copies the provider's CurrentUser, so success means a user is
	/// set.
	/// </summary>
	public class GPSocialAuthorizeRequest :
		SocialAuthorizeRequest
		<GPSocialUsersProvider, GooglePlaySocialPlatformProvider, IGooglePlaySocialSettings>
	{
		public GPSocialAuthorizeRequest(bool onlyValidate, GPSocialUsersProvider provider) : base(provider)
		{
			this.onlyValidate = onlyValidate;
			if (isConnected()) return;
			InternetConnectionStatusProvider.Instance.UpdateStatus(this, onUpdateInternetStatus);
		}

		/// <summary>
		/// Shared by all instances and cleared by whichever request handles OnAuthFinished; while
		/// it is set, new requests subscribe but do not call connect.
		/// </summary>
		private static GPSocialAuthorizeRequest _currentRequest;
		private SocialUser user;
		private bool isSubscribed;
		private readonly bool onlyValidate;

		public override SocialUser User { get { return user; } }

		private void onUpdateInternetStatus()
		{
			if (InternetConnectionStatusProvider.Instance.Status != ConnectionStatus.Connected)
			{
				IsSuccess = false;
				IsComplete = true;
				return;
			}
			// Checked again because the connection state may have changed while waiting for the
			// internet status.
			if (isConnected()) return;
			Provider.OnAuthFinished += onAuthFinished;
			isSubscribed = true;
			if (_currentRequest != null)
			{
				Singleton<DebugController>.Instance.Log("_currentRequest != null");
				return;
			}
			_currentRequest = this;
			SA_Singleton<GooglePlayConnection>.instance.connect();
		}

		private void onAuthFinished()
		{
			_currentRequest = null;
			complete();
		}

		private bool isConnected()
		{
			// With onlyValidate set, this passes even when disconnected, so the request succeeds
			// only if CurrentUser is already set.
			if (GooglePlayConnection.state != GPConnectionState.STATE_CONNECTED && !onlyValidate)
			{
				return false;
			}
			Singleton<DebugController>.Instance.Log("isConnected to Google Play");
			complete();
			return true;
		}

		private void complete()
		{
			user = Provider.CurrentUser;
			IsSuccess = user != null;
			IsComplete = true;
		}

		public override void Dispose()
		{
			base.Dispose();
			if (isSubscribed)
			{
				Provider.OnAuthFinished -= onAuthFinished;
			}
		}
	}
}
