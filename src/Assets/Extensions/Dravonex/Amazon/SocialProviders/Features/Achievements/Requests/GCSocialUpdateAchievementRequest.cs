/*
 * Completes an achievement update as failed at construction, without any call to GameCircle, so
 * callers see IsComplete true and IsSuccess false straight away.
 */
using Assets.Scripts.Common.SocialPlatforms.Features.Achievements;
using Assets.Scripts.Common.SocialPlatforms.Features.Achievements.Requests;

namespace Assets.Extensions.Dravonex.Amazon.SocialProviders.Features.Achievements.Requests
{
        public class GCSocialUpdateAchievementRequest : SocialUpdateAchievementRequest<GCSocialAchievementProvider, GameCircleSocialPlatformProvider, IGameCircleSocialSettings>
        {
                public GCSocialUpdateAchievementRequest(SocialAchievement socialAchievement, GCSocialAchievementProvider provider) : base(provider)
                {
                        IsSuccess = false;
                        IsComplete = true;
                }
        }
}
