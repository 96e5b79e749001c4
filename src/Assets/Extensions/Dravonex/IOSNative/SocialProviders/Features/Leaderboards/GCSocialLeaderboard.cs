/*
 * Wraps a Game Center leaderboard object so the shared social leaderboard API can use it, and tags
 * it with the GameCenter platform type. The ID is read straight from the wrapped board.
 */
using Assets.Scripts.Common.SocialPlatforms;
using Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards;

namespace Assets.Extensions.Dravonex.IOSNative.SocialProviders.Features.Leaderboards {
    public class GCSocialLeaderboard : SocialLeaderboard {
        #region Fields
        private readonly GCLeaderBoard gcLeaderBoard;
        #endregion

        public GCSocialLeaderboard(GCLeaderBoard gcLeaderBoard) 
            : base(SocialPlatformType.GameCenter) {
            this.gcLeaderBoard = gcLeaderBoard;
        }

        #region Properties
        public override string LeaderboardID {
            get { return gcLeaderBoard.id; }
        }

        /// <summary>
        /// Exposes the wrapped board so Game Center requests can cast back to it and read its score
        /// collections.
        /// </summary>
        public GCLeaderBoard GCLeaderBoard
        {
            get { return gcLeaderBoard; }
        }
        #endregion
    }
}
