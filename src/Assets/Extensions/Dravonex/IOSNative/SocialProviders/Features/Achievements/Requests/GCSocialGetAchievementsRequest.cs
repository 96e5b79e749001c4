/*
 * Finishes in its constructor as complete but unsuccessful, and SocialAchievements always returns
 * null. Callers must check IsSuccess before reading the list.
 */
using System.Collections.Generic;
using Assets.Scripts.Common.SocialPlatforms.Features.Achievements;
using Assets.Scripts.Common.SocialPlatforms.Features.Achievements.Requests;

namespace Assets.Extensions.Dravonex.IOSNative.SocialProviders.Features.Achievements.Requests
{
    public class GCSocialGetAchievementsRequest :
        SocialGetAchievementsRequest<GCSocialAchievementProvider, GameCenterSocialPlatformProvider,
            IGameCenterSocialSettings>
    {
        public GCSocialGetAchievementsRequest(GCSocialAchievementProvider provider)
            : base(provider)
        {
            IsSuccess = false;
            IsComplete = true;
        }

        public override List<SocialAchievement> SocialAchievements
        {
            get { return null; }
        }
    }
}
