/*
 * Maps the shared leaderboard operations onto GameCircle request objects. Each method only
 * constructs a request, and the request starts its own SDK work from its constructor.
 */
using Assets.Extensions.Dravonex.Amazon.SocialProviders.Features.Leaderboards.Requests;
using Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards;
using Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards.Requests;

namespace Assets.Extensions.Dravonex.Amazon.SocialProviders.Features.Leaderboards
{
        public class GCSocialLeaderboardProvider : SocialLeaderboardProvider<GameCircleSocialPlatformProvider, IGameCircleSocialSettings>
        {
                public GCSocialLeaderboardProvider(GameCircleSocialPlatformProvider platformProvider) : base(platformProvider)
                {
                }

                public override ISocialGetLeaderboardsRequest GetLeaderboards()
                {
                        return new GCSocialGetLeaderboardsRequest(this);
                }

                public override ISocialShowLeaderboardsRequest ShowLeaderboards()
                {
                        return new GCSocialShowLeaderboardsRequest(this);
                }

                public override ISocialGetScoresRequest GetScores(SocialLeaderboard leaderboard, string[] userIds)
                {
                        // Issues one SDK score request per user ID and completes once every answer
                        // has arrived.
                        return new GCSocialGetScoresByIdsRequest(leaderboard, userIds, this);
                }

                public override ISocialGetScoresRequest GetScores(SocialLeaderboard leaderboard, int from, int count)
                {
                        // Fetches the friends all-time score list and returns the slice that
                        // starts at from and is at most count entries long.
                        return new GCSocialGetScoresByCountRequest(leaderboard, from, count, this);
                }

                public override ISocialUpdateScoreRequest UpdateScore(string leaderboardID, string value)
                {
                        // The value travels as a string and is parsed as a long only when the
                        // score is submitted, so a non-integer string fails at that point.
                        return new GCSocialUpdateScoreRequest(leaderboardID, value, this);
                }
        }
}
