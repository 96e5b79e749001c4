/*
 * Roots the Game Center integration. It builds the users, achievements and leaderboard providers,
 * each holding a reference back to this object for its settings, and exposes them through the
 * shared platform interface. It also copies the configured app ID into the iOS native settings
 * singleton.
 */
using Assets.Scripts.Common.SocialPlatforms;
using Assets.Scripts.Common.SocialPlatforms.Features.Users;
using Assets.Extensions.Dravonex.IOSNative.SocialProviders.Features.Users;
using Assets.Scripts.Common.SocialPlatforms.Features.Achievements;
using Assets.Extensions.Dravonex.IOSNative.SocialProviders.Features.Achievements;
using Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards;
using Assets.Extensions.Dravonex.IOSNative.SocialProviders.Features.Leaderboards;

namespace Assets.Extensions.Dravonex.IOSNative.SocialProviders {
    public class GameCenterSocialPlatformProvider : SocialPlatformProvider<IGameCenterSocialSettings> {
        #region Fields
        private GCSocialUsersProvider gcSocialUsersProvider;
        private GCSocialAchievementProvider gcSocialAchievementProvider;
        private GCSocialLeaderboardProvider gcSocialLeaderboardProvider;
        #endregion

        public GameCenterSocialPlatformProvider(IGameCenterSocialSettings gameCenterSocialSettings) 
            : base(gameCenterSocialSettings, SocialPlatformType.GameCenter) {
            gcSocialAchievementProvider = new GCSocialAchievementProvider(this);
            // Building the users provider here attaches its Game Center auth handler, so
            // CurrentUser is tracked from the first auth event onward.
            gcSocialUsersProvider = new GCSocialUsersProvider(this);
            gcSocialLeaderboardProvider = new GCSocialLeaderboardProvider(this);
            // The same AppID also feeds the rating redirect and the post link through Settings.
            IOSNativeSettings.Instance.AppleId = gameCenterSocialSettings.AppID;
        }

        #region Properties
        public override ISocialUsersProvider SocialUsersProvider {
            get { return gcSocialUsersProvider; }
        }

        public override ISocialAchievementProvider SocialAchievementProvider {
            get { return gcSocialAchievementProvider; }
        }

        public override ISocialLeaderboardProvider SocialLeaderboardProvider {
            get { return gcSocialLeaderboardProvider; }
        }
        #endregion
    }
}
