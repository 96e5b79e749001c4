using Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards.Requests;

namespace Assets.Extensions.Dravonex.AndroidNative.SocialProviders.Features.Leaderboards.Requests
{
	/// <summary>
	/// Opens the Google Play leaderboards UI. It fails at once without a Google Play connection and
	/// fails after the internet check if offline. Otherwise it reports success as soon as the UI is
	/// asked to open, not when the user closes it.
	/// </summary>
	public class GPSocialShowLeaderboardsRequest :
		SocialShowLeaderboardsRequest
		<GPSocialLeaderboardProvider, GooglePlaySocialPlatformProvider, IGooglePlaySocialSettings>
	{
		public GPSocialShowLeaderboardsRequest(GPSocialLeaderboardProvider provider) : base(provider)
		{
			if (GooglePlayConnection.state != GPConnectionState.STATE_CONNECTED)
			{
				IsSuccess = false;
				IsComplete = true;
				return;
			}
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
			GooglePlayManager.instance.ShowLeaderBoardsUI();
			IsComplete = IsSuccess = true;
		}
	}
}
