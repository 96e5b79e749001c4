/*
 * Wraps a GameCircle leaderboard from the SDK so the shared social layer can use it, while the raw
 * object stays reachable for GameCircle-specific code.
 */
using Assets.Scripts.Common.SocialPlatforms;
using Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards;

namespace Assets.Extensions.Dravonex.Amazon.SocialProviders.Features.Leaderboards
{
        public class GCSocialLeaderboard : SocialLeaderboard
        {
                private readonly AGSLeaderboard leaderboard;

                public GCSocialLeaderboard(AGSLeaderboard leaderboard) : base(SocialPlatformType.GameCircle)
                {
                        this.leaderboard = leaderboard;
                }

                public override string LeaderboardID
                {
                        // Read from the wrapped object on every call, so a null leaderboard makes
                        // this throw.
                        get { return leaderboard.id; }
                }

                public AGSLeaderboard Leaderboard
                {
                        get { return leaderboard; }
                }
        }
}
