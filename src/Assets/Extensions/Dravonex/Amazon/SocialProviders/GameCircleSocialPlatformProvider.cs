/*
 * Entry object for the GameCircle social platform, built from IGameCircleSocialSettings and tagged
 * SocialPlatformType.GameCircle. Its constructor creates one achievement provider, one users
 * provider and one leaderboard provider, each given this platform provider, and the base-class
 * properties return those same instances. CurrentUser is a plain read-write slot for a signed-in
 * SocialUser and starts null.
 */
using Assets.Scripts.Common.SocialPlatforms;
using Assets.Scripts.Common.Plugins;
using Assets.Scripts.Common.SocialPlatforms.Features.Users;
using Assets.Scripts.Common.SocialPlatforms.Features.Achievements;
using Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards;
using Assets.Extensions.Dravonex.Amazon.SocialProviders.Features.Users;
using Assets.Extensions.Dravonex.Amazon.SocialProviders.Features.Achievements;
using Assets.Extensions.Dravonex.Amazon.SocialProviders.Features.Leaderboards;

namespace Assets.Extensions.Dravonex.Amazon.SocialProviders
{
    public class GameCircleSocialPlatformProvider : SocialPlatformProvider<IGameCircleSocialSettings>
    {

        #region Private members

        private readonly GCSocialUsersProvider gcSocialUsersProvider;
        private readonly GCSocialAchievementProvider gcSocialAchievementProvider;
        private readonly GCSocialLeaderboardProvider gcSocialLeaderboardProvider;
        private SocialUser currentUser = null;
        #endregion


        public GameCircleSocialPlatformProvider(IGameCircleSocialSettings gameCircleSocialSettings) :
            base(gameCircleSocialSettings, SocialPlatformType.GameCircle)
        {
            gcSocialAchievementProvider = new GCSocialAchievementProvider(this);
            gcSocialUsersProvider = new GCSocialUsersProvider(this);
            gcSocialLeaderboardProvider = new GCSocialLeaderboardProvider(this);
            // Instance is read here only for its side effect; the ToString result is discarded.
            GameCircleSingleton.Instance.ToString();
        }

        public override ISocialUsersProvider SocialUsersProvider
        {
            get
            {
                return gcSocialUsersProvider;
            }
        }

        public override ISocialAchievementProvider SocialAchievementProvider
        {
            get
            {
                return gcSocialAchievementProvider;
            }
        }

        public override ISocialLeaderboardProvider SocialLeaderboardProvider
        {
            get
            {
                return gcSocialLeaderboardProvider;
            }
        }


        public SocialUser CurrentUser { get { return currentUser; } set { currentUser = value; } }
    }
}
