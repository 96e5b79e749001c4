/*
 * Adapts a GPScore to SocialScore on SocialPlatformType.GooglePlay, reading the wrapped score on
 * every access. UserID comes from playerId and Rank from rank, while Value is the score's
 * ToString, so the numeric score reaches callers as text. LeaderboardID is a new virtual property
 * rather than an override, and GPScore exposes the wrapped object itself.
 */
using Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards;
using Assets.Scripts.Common.SocialPlatforms;
namespace Assets.Extensions.Dravonex.AndroidNative.SocialProviders.Features.Leaderboards
{
    public class GPSocialScore : SocialScore
    {

        #region Private members

        private readonly GPScore gpScore;
        #endregion

        #region SocialScore's methods

        public GPSocialScore(GPScore gpScore) : base(SocialPlatformType.GooglePlay)
        {
            this.gpScore = gpScore;
        }

        public virtual string LeaderboardID
        {
            get
            {
                return gpScore.leaderboardId;
            }
        }

        public override string UserID
        {
            get
            {
                return gpScore.playerId;
            }
        }

        public override string Value
        {
            get
            {
                return gpScore.score.ToString();
            }
        }

        public override int Rank
        {
            get
            {
                return gpScore.rank;
            }
        }

        public GPScore GPScore
        {
            get
            {
                return gpScore;
            }
        }

        #endregion
    }
}
