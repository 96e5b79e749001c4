using Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards.Requests;

namespace Assets.Extensions.Dravonex.AndroidNative.SocialProviders.Features.Leaderboards.Requests
{
	/// <summary>
	/// Submits a score to a Google Play leaderboard chosen by ID. The constructor fails at once
	/// without a connection; otherwise it stores the arguments and waits for the internet check.
	/// When online, it subscribes to the submit event and sends the value, and the event's result
	/// decides success.
	/// </summary>
	public class GPSocialUpdateScoreRequest :
		SocialUpdateScoreRequest
		<GPSocialLeaderboardProvider, GooglePlaySocialPlatformProvider, IGooglePlaySocialSettings>
	{
		public GPSocialUpdateScoreRequest(string leaderboardID, string value, GPSocialLeaderboardProvider provider) : base(provider)
		{
			if (GooglePlayConnection.state != GPConnectionState.STATE_CONNECTED)
			{
				IsSuccess = false;
				IsComplete = true;
				return;
			}
			this.leaderboardID = leaderboardID;
			this.value = value;

			InternetConnectionStatusProvider.Instance.UpdateStatus(this, onUpdateInternetStatus);
		}

		private bool isSubscribed;
		private readonly string leaderboardID;
		private readonly string value;

		private void onUpdateInternetStatus()
		{
			if (InternetConnectionStatusProvider.Instance.Status != ConnectionStatus.Connected)
			{
				IsSuccess = false;
				IsComplete = true;
				return;
			}
			GooglePlayManager.ActionSoreSubmited += onScoreSubmited;
			isSubscribed = true;
			// long.Parse throws for text that is not a whole number within long range, for example
			// "12.5", and the request then never completes.
			GooglePlayManager.instance.SubmitScoreById(leaderboardID, long.Parse(value));
		}

		private void onScoreSubmited(GP_GamesResult result)
		{
			// The result is not matched against leaderboardID, so any submit result raised while
			// this request is subscribed completes it.
			IsSuccess = result.isSuccess;
			IsComplete = true;
		}

		public override void Dispose()
		{
			base.Dispose();
			if (isSubscribed)
			{
				GooglePlayManager.ActionSoreSubmited -= onScoreSubmited;
			}
		}
	}
}
