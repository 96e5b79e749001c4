using System.Collections.Generic;
using Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards;
using Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards.Requests;
using UnityEngine;

namespace Assets.Extensions.Dravonex.AndroidNative.SocialProviders.Features.Leaderboards.Requests
{
	/// <summary>
	/// Collects all-time global scores for a set of player IDs on one Google Play leaderboard. The
	/// first constructor fails at once without a connection; otherwise it copies the IDs and tries
	/// the leaderboard's stored scores, finishing if every player already has a ranked score. If
	/// some are missing, it subscribes to the score event and loads 25 player-centred scores. When
	/// those arrive it retries; if scores are still missing, it makes one last pass with the top 25
	/// scores and then succeeds with whatever it found. The range constructor ignores its arguments
	/// and completes as failed.
	/// </summary>
	public class GPSocialGetScoresRequest :
		SocialGetScoresRequest
		<GPSocialLeaderboardProvider, GooglePlaySocialPlatformProvider, IGooglePlaySocialSettings>
	{
		private List<SocialScore> scores;
		private readonly int from;
		private readonly int to;

		public GPSocialGetScoresRequest(SocialLeaderboard leaderboard, string[] userIDs, GPSocialLeaderboardProvider provider) : base(provider)
		{
			if (GooglePlayConnection.state != GPConnectionState.STATE_CONNECTED)
			{
				IsSuccess = false;
				IsComplete = true;
				return;
			}
			// Copied into a list because tryLoadScores removes each ID whose score it finds, so
			// the list holds only the IDs still missing.
			this.userIDs = new List<string>(userIDs);
			// The leaderboard must be a GPSocialLeaderboard; any other type makes this cast throw.
			gpLeaderBoard = ((GPSocialLeaderboard)leaderboard).GPLeaderBoard;
			scores = new List<SocialScore>();
			if (tryLoadScores())
			{
				IsComplete = IsSuccess = true;
				return;
			}
			GooglePlayManager.ActionScoreRequestReceived += onScoreRequestReceived;
			isSubscribed = true;
			GooglePlayManager.instance.LoadPlayerCenteredScores(gpLeaderBoard.id, GPBoardTimeSpan.ALL_TIME, GPCollectionType.GLOBAL, 25);
		}
		public GPSocialGetScoresRequest(SocialLeaderboard leaderboard, int from, int count, GPSocialLeaderboardProvider provider) : base(provider)
		{
			IsSuccess = false;
			IsComplete = true;
		}

		private GPLeaderBoard gpLeaderBoard;
		private bool isSubscribed;
		private List<string> userIDs;
		private bool isTopLoading;

		private void onScoreRequestReceived(GooglePlayResult googlePlayResult)
		{
			// Detached first so the handler is never attached twice when it subscribes again for
			// the top-score load.
			GooglePlayManager.ActionScoreRequestReceived -= onScoreRequestReceived;
			isSubscribed = false;
			// On the second response (isTopLoading set) the request succeeds even if some users
			// still have no score.
			if (tryLoadScores() || isTopLoading)
			{
				IsSuccess = true;
				IsComplete = true;
				return;
			}
			GooglePlayManager.ActionScoreRequestReceived += onScoreRequestReceived;
			isSubscribed = true;
			isTopLoading = true;
			GooglePlayManager.instance.LoadTopScores(gpLeaderBoard.id, GPBoardTimeSpan.ALL_TIME, GPCollectionType.GLOBAL, 25);
		}

		private bool tryLoadScores()
		{
			var allScoresAreExist = true;
			// Iterates backwards so RemoveAt(i) does not shift entries not yet visited; with IDs
			// [a, b, c] where only b is found, c at index 2 is checked before b at index 1 is
			// removed.
			for (var i = userIDs.Count - 1; i > -1; i--)
			{
				var userID = userIDs[i];
				var gpScore = gpLeaderBoard.GetScoreByPlayerId(userID, GPBoardTimeSpan.ALL_TIME, GPCollectionType.GLOBAL);
				Debug.Log("get Score: " + gpScore);
				// A null score or negative rank counts as missing and keeps the ID for the next
				// pass; an empty ID list makes this return true.
				if (gpScore == null || gpScore.rank < 0)
				{
					allScoresAreExist = false;
					continue;
				}
				scores.Add(new GPSocialScore(gpScore));
				userIDs.RemoveAt(i);
			}
			return allScoresAreExist;
		}

		public override List<SocialScore> Scores
		{
			get { return scores; }
		}

		public override void Dispose()
		{
			base.Dispose();
			if (isSubscribed)
			{
				GooglePlayManager.ActionScoreRequestReceived -= onScoreRequestReceived;
			}
		}
	}
}
