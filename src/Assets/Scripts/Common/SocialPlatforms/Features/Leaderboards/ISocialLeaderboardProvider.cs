/*
 * Leaderboard feature of a social platform: requests to read leaderboards and scores, submit a
 * score and show the leaderboards.
 */
using Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards.Requests;

namespace Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards
{
	public interface ISocialLeaderboardProvider : ISocialFeatureProvider
	{
		ISocialGetLeaderboardsRequest GetLeaderboards();
		ISocialGetScoresRequest GetScores(SocialLeaderboard leaderboard, string[] userIds);
		ISocialGetScoresRequest GetScores(SocialLeaderboard leaderboard, int from, int count);
		ISocialUpdateScoreRequest UpdateScore(string leaderboardID, string value);
		ISocialShowLeaderboardsRequest ShowLeaderboards();
	}
}
