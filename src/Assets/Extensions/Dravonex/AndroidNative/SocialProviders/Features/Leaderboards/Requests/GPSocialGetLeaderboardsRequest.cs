/*
 * Loads the leaderboards listed in the Google Play settings and exposes them as SocialLeaderboard
 * objects. The constructor fails at once without a Google Play connection; otherwise it waits for
 * an internet status check, which calls onUpdateInternetStatus. That callback fails when offline
 * and uses the manager's data if it is already loaded. If the data is not loaded, it subscribes to
 * the load event and starts a load. Both the cached path and OnLeaderboardsLoaded finish through
 * successComplete, and Dispose detaches the handler only if it was attached.
 */
using System.Collections.Generic;
using Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards;
using Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards.Requests;

namespace Assets.Extensions.Dravonex.AndroidNative.SocialProviders.Features.Leaderboards.Requests
{
	public class GPSocialGetLeaderboardsRequest :
		SocialGetLeaderboardsRequest
		<GPSocialLeaderboardProvider, GooglePlaySocialPlatformProvider, IGooglePlaySocialSettings>
	{
		public GPSocialGetLeaderboardsRequest(GPSocialLeaderboardProvider provider) : base(provider)
		{
			if (GooglePlayConnection.state != GPConnectionState.STATE_CONNECTED)
			{
				IsSuccess = false;
				IsComplete = true;
				return;
			}
			InternetConnectionStatusProvider.Instance.UpdateStatus(this, onUpdateInternetStatus);
		}

		private int notLoaded;
		/// <summary>
		/// Records whether OnLeaderboardsLoaded was added to the static event, so Dispose removes
		/// only a handler this request added.
		/// </summary>
		private bool isSubscribed;
		private readonly List<SocialLeaderboard> socialLeaderboards = new List<SocialLeaderboard>();

		public override List<SocialLeaderboard> SocialLeaderboards
		{
			get { return socialLeaderboards; }
		}

		private void onUpdateInternetStatus()
		{
			if (InternetConnectionStatusProvider.Instance.Status != ConnectionStatus.Connected)
			{
				IsSuccess = false;
				IsComplete = true;
				return;
			}
			if (GooglePlayManager.IsLeaderboardsDataLoaded)
			{
				successComplete();
				return;
			}
			GooglePlayManager.ActionLeaderboardsLoaded += OnLeaderboardsLoaded;
			isSubscribed = true;
			GooglePlayManager.instance.LoadLeaderBoards();
		}

		private void OnLeaderboardsLoaded(GooglePlayResult result)
		{
			// A load event that arrives after the request has already finished changes nothing.
			if (IsComplete) return;

			if (!result.isSuccess)
			{
				IsSuccess = false;
				IsComplete = true;
				return;
			}

			successComplete();
		}

		private void successComplete()
		{
			// IDs the manager returns null for are skipped, so the list can be shorter than the
			// settings; an empty ID list still ends in success with no leaderboards.
			foreach (var id in Provider.PlatformProvider.Settings.LeaderBoardIDs)
			{
				var gpLeaderBoard = GooglePlayManager.instance.GetLeaderBoard(id);
				if (gpLeaderBoard == null) continue;
				socialLeaderboards.Add(new GPSocialLeaderboard(gpLeaderBoard));
			}
			IsComplete = IsSuccess = true;
		}

		public override void Dispose()
		{
			base.Dispose();
			if (isSubscribed)
			{
				GooglePlayManager.ActionLeaderboardsLoaded -= OnLeaderboardsLoaded;
			}
		}
	}
}
