/*
 * Hands out Game Center achievement requests. Reading the achievement list and updating one
 * achievement each return a new request object built against this provider. Each request sets its
 * own completion state when it is constructed.
 */
using Assets.Extensions.Dravonex.IOSNative.SocialProviders.Features.Achievements.Requests;
using Assets.Scripts.Common.SocialPlatforms.Features.Achievements;
using Assets.Scripts.Common.SocialPlatforms.Features.Achievements.Requests;

namespace Assets.Extensions.Dravonex.IOSNative.SocialProviders.Features.Achievements
{
    public class GCSocialAchievementProvider :
        SocialAchievementProvider<GameCenterSocialPlatformProvider, IGameCenterSocialSettings
            >
    {
        public GCSocialAchievementProvider(GameCenterSocialPlatformProvider platformProvider)
            : base(platformProvider)
        {
        }

        public override ISocialGetAchievementsRequest GetSocialAchievements()
        {
            return new GCSocialGetAchievementsRequest(this);
        }

        public override ISocialUpdateAchievementRequest Update(SocialAchievement socialAchievement)
        {
            return new GCSocialUpdateAchievementRequest(socialAchievement, this);
        }
    }
}
