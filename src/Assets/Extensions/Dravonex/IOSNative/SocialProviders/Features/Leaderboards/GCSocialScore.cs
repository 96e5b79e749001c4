/*
 * Adapts a Game Center score record to the shared social score type. Every property reads through
 * to the wrapped record, so each read reflects the record's values at that moment.
 */
using Assets.Scripts.Common.SocialPlatforms;
using Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards;
using Assets.Scripts.Common.SocialPlatforms.Features.Users;

namespace Assets.Extensions.Dravonex.IOSNative.SocialProviders.Features.Leaderboards {
    public class GCSocialScore : SocialScore {
        #region Fields
        private readonly GCScore gcScore;
        #endregion

        public GCSocialScore(GCScore gcScore) 
            : base(SocialPlatformType.GameCenter) {
            this.gcScore = gcScore;
        }

        #region Properties
        /// <summary>
        /// Reads the board ID stored on the score record itself.
        /// </summary>
        public virtual string LeaderboardID {
            get { return gcScore.leaderboardId; }
        }

        public override string UserID {
            get { return gcScore.playerId; }
        }

        public override string Value {
            get { return gcScore.score; }
        }

        /// <summary>
        /// Rank is the key that GCSocialGetScoresRequest sorts its results by.
        /// </summary>
        public override int Rank {
            get { return gcScore.rank; }
        }
        #endregion
    }
}
