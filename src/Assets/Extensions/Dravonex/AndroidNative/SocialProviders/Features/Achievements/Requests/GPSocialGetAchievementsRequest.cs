/*
 * Achievement listing does not run here: the constructor completes the request with IsSuccess
 * false, and SocialAchievements always returns null, so callers must check IsSuccess before
 * iterating.
 */
using Assets.Scripts.Common.SocialPlatforms.Features.Achievements;
using System.Collections.Generic;
using Assets.Scripts.Common.SocialPlatforms.Features.Achievements.Requests;
namespace Assets.Extensions.Dravonex.AndroidNative.SocialProviders.Features.Achievements.Requests
{
    public class GPSocialGetAchievementsRequest : SocialGetAchievementsRequest<GPSocialAchievementProvider,
      GooglePlaySocialPlatformProvider, IGooglePlaySocialSettings>
    {

        #region SocialGetAchievementsRequest overrides

        public GPSocialGetAchievementsRequest(GPSocialAchievementProvider provider) : base(provider)
        {
            IsSuccess = false;
            IsComplete = true;
        }

        public override List<SocialAchievement> SocialAchievements
        {
            get
            {
                return null;
            }
        }
        #endregion
    }
}
