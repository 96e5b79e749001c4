/*
 * Achievement entry point for the GooglePlay platform provider, where GetSocialAchievements and
 * Update each return a new request carrying this provider, and both of those requests complete as
 * failed right away, so no achievement data is read or written.
 */
using Assets.Scripts.Common.SocialPlatforms.Features.Achievements;
using Assets.Extensions.Dravonex.AndroidNative.SocialProviders.Features.Achievements.Requests;
using Assets.Scripts.Common.SocialPlatforms.Features.Achievements.Requests;
namespace Assets.Extensions.Dravonex.AndroidNative.SocialProviders.Features.Achievements
{
    public class GPSocialAchievementProvider : SocialAchievementProvider<GooglePlaySocialPlatformProvider, IGooglePlaySocialSettings>
    {

        #region SocialAchievementProvider's methods

        public GPSocialAchievementProvider(GooglePlaySocialPlatformProvider platformProvider) : base(platformProvider) { }
        public override ISocialGetAchievementsRequest GetSocialAchievements()
        {
            return new GPSocialGetAchievementsRequest(this);
        }

        public override ISocialUpdateAchievementRequest Update( SocialAchievement socialAchievement)
        {
            return new GPSocialUpdateAchievementRequest(socialAchievement, this);
        }
        #endregion
    }
}
