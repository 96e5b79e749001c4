/*
 * Completes synchronously in its constructor, marked complete with IsSuccess false, so a caller
 * polling IsComplete sees a failed update at once.
 */
using Assets.Scripts.Common.SocialPlatforms.Features.Achievements;
using Assets.Scripts.Common.SocialPlatforms.Features.Achievements.Requests;

namespace Assets.Extensions.Dravonex.IOSNative.SocialProviders.Features.Achievements.Requests
{
    public class GCSocialUpdateAchievementRequest :
        SocialUpdateAchievementRequest<GCSocialAchievementProvider, GameCenterSocialPlatformProvider,
            IGameCenterSocialSettings>
    {
        public GCSocialUpdateAchievementRequest(SocialAchievement socialAchievement, GCSocialAchievementProvider provider)
            : base(provider)
        {
            IsSuccess = false;
            IsComplete = true;
        }
    }
}
