/*
 * Updating an achievement completes at once as failed; the given achievement is ignored and
 * nothing is sent.
 */
using Assets.Scripts.Common.SocialPlatforms.Features.Achievements;
using Assets.Scripts.Common.SocialPlatforms.Features.Achievements.Requests;
namespace Assets.Extensions.Dravonex.AndroidNative.SocialProviders.Features.Achievements.Requests
{
    public class GPSocialUpdateAchievementRequest : SocialUpdateAchievementRequest<GPSocialAchievementProvider,
        GooglePlaySocialPlatformProvider, IGooglePlaySocialSettings>
    {
        public GPSocialUpdateAchievementRequest(SocialAchievement socialAchievement, GPSocialAchievementProvider provider) : base(provider)
        {
            IsSuccess = false;
            IsComplete = true;
        }
    }
}
