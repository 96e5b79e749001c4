/*
 * Turns each generic leaderboard operation into a Game Center request object bound to this
 * provider. Each method only constructs the request, and the request's constructor starts the
 * work. The returned object is what callers poll and later dispose.
 */
using Assets.Scripts.Common.SocialPlatforms;
using System.Linq;
using Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards;
using Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards.Requests;
using Assets.Extensions.Dravonex.IOSNative.SocialProviders.Features.Leaderboards.Requests;

namespace Assets.Extensions.Dravonex.IOSNative.SocialProviders.Features.Leaderboards {
    public class GCSocialLeaderboardProvider : SocialLeaderboardProvider<GameCenterSocialPlatformProvider, IGameCenterSocialSettings> {
        public GCSocialLeaderboardProvider(GameCenterSocialPlatformProvider platformProvider) 
            : base(platformProvider) {
        }

        public override ISocialGetLeaderboardsRequest GetLeaderboards() {
            return new GCSocialGetLeaderboardsRequest(this);
        }

        public override ISocialShowLeaderboardsRequest ShowLeaderboards() {
            return new GCSocialShowLeaderboardsRequest(this);
        }

        public override ISocialGetScoresRequest GetScores(SocialLeaderboard leaderboard, string[] userIds) {
            return new GCSocialGetScoresRequest(leaderboard, userIds, this);
        }

        /// <summary>
        /// In the range variant, count entries from the starting position become an inclusive range
        /// inside the request.
        /// </summary>
        public override ISocialGetScoresRequest GetScores(SocialLeaderboard leaderboard, int @from, int count) {
            return new GCSocialGetScoresRequest(leaderboard, @from, count, this);
        }

        /// <summary>
        /// The value stays a string here; the request parses it as a long just before submitting.
        /// </summary>
        public override ISocialUpdateScoreRequest UpdateScore(string leaderboardID, string value) {
            return new GCSocialUpdateScoreRequest(leaderboardID, value, this);
        }
    }
}
