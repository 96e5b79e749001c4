/*
 * Contract for a platform's leaderboard feature; each method returns a request object rather than
 * a finished result.
 */
using Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards.Requests;

namespace Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards
{
	public abstract class SocialLeaderboardProvider<TPlatformProvider, TSettings> : SocialFeatureProvider<TPlatformProvider, TSettings>, ISocialLeaderboardProvider
		where TPlatformProvider : SocialPlatformProvider<TSettings>
		where TSettings : ISocialSettings
	{
		protected SocialLeaderboardProvider(TPlatformProvider platformProvider) : base(platformProvider)
		{
		}

		public abstract ISocialGetLeaderboardsRequest GetLeaderboards();
		/// <summary>
		/// Scores can be requested either for given user IDs or, in the overload below, as a range
		/// set by a start position and a count.
		/// </summary>
		public abstract ISocialGetScoresRequest GetScores(SocialLeaderboard leaderboard, string[] userIds);
		public abstract ISocialGetScoresRequest GetScores(SocialLeaderboard leaderboard, int from, int count);

		/// <summary>
		/// The score value is passed as a string, matching the string type of SocialScore.Value.
		/// </summary>
		public abstract ISocialUpdateScoreRequest UpdateScore(string leaderboardID, string value);

		public abstract ISocialShowLeaderboardsRequest ShowLeaderboards();
	}
}
