/*
 * Leaderboard entry point for the GooglePlay platform provider, where each method returns a new
 * request object bound to this provider. The two GetScores overloads choose the query shape:
 * scores for a given set of user IDs, or count entries starting at from. ShowLeaderboards,
 * GetLeaderboards and UpdateScore pass their arguments through unchanged, and the score travels as
 * a string.
 */
using Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards;
using Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards.Requests;
using Assets.Extensions.Dravonex.AndroidNative.SocialProviders.Features.Leaderboards.Requests;
namespace Assets.Extensions.Dravonex.AndroidNative.SocialProviders.Features.Leaderboards
{
    public class GPSocialLeaderboardProvider : SocialLeaderboardProvider<GooglePlaySocialPlatformProvider,
        IGooglePlaySocialSettings>
    {

        #region SocialLeaderboardProvider

        public GPSocialLeaderboardProvider(GooglePlaySocialPlatformProvider platformProvider) : base(platformProvider) { }
        public override ISocialGetLeaderboardsRequest GetLeaderboards()
        {
            return new GPSocialGetLeaderboardsRequest(this);
        }

        public override ISocialShowLeaderboardsRequest ShowLeaderboards()
        {
            return new GPSocialShowLeaderboardsRequest(this);
        }

        public override ISocialGetScoresRequest GetScores(SocialLeaderboard leaderboard, string[] userIds)
        {
            return new GPSocialGetScoresRequest(leaderboard, userIds, this);
        }

        public override ISocialGetScoresRequest GetScores(SocialLeaderboard leaderboard, int from, int count)
        {
            return new GPSocialGetScoresRequest(leaderboard, from, count, this);
        }

        public override ISocialUpdateScoreRequest UpdateScore(string leaderboardID, string value)
        {
            return new GPSocialUpdateScoreRequest(leaderboardID, value, this);
        }
        #endregion
    }
}
