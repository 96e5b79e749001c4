/*
 * Wraps a GPLeaderBoard as a SocialLeaderboard on SocialPlatformType.GooglePlay, reading
 * LeaderboardID from the wrapped board's id on each access and exposing the wrapped object through
 * GPLeaderBoard for code that needs more than the common interface.
 */
using Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards;
using Assets.Scripts.Common.SocialPlatforms;
namespace Assets.Extensions.Dravonex.AndroidNative.SocialProviders.Features.Leaderboards
{
    public class GPSocialLeaderboard : SocialLeaderboard
    {

        #region Private members

        private readonly GPLeaderBoard gpLeaderBoard;
        #endregion
        #region SocialLeaderboard's methods

        public GPSocialLeaderboard(GPLeaderBoard gpLeaderBoard) : base(SocialPlatformType.GooglePlay)
        {
            this.gpLeaderBoard = gpLeaderBoard;
        }

        public override string LeaderboardID
        {
            get
            {
                return gpLeaderBoard.id;
            }
        }

        public GPLeaderBoard GPLeaderBoard
        {
            get
            {
                return gpLeaderBoard;
            }
        }
        #endregion
    }
}
