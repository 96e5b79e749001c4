/*
 * Supplies the achievement feature for the GameCircle platform by returning request objects. Both
 * requests finish as failed in their constructors without calling the SDK.
 */
using Assets.Extensions.Dravonex.Amazon.SocialProviders.Features.Achievements.Requests;
using Assets.Scripts.Common.SocialPlatforms.Features.Achievements;
using Assets.Scripts.Common.SocialPlatforms.Features.Achievements.Requests;

namespace Assets.Extensions.Dravonex.Amazon.SocialProviders.Features.Achievements
{
        public class GCSocialAchievementProvider : SocialAchievementProvider<GameCircleSocialPlatformProvider, IGameCircleSocialSettings>
        {
                public GCSocialAchievementProvider(GameCircleSocialPlatformProvider platformProvider) : base(platformProvider)
                {
                }

                /// <summary>
                /// The returned request exposes an empty list.
                /// </summary>
                public override ISocialGetAchievementsRequest GetSocialAchievements()
                {
                        return new GCSocialGetAchievementsRequest(this);
                }

                /// <summary>
                /// The request finishes as failed in its constructor, so the update is not sent
                /// anywhere.
                /// </summary>
                public override ISocialUpdateAchievementRequest Update(SocialAchievement socialAchievement)
                {
                        return new GCSocialUpdateAchievementRequest(socialAchievement, this);
                }
        }
}
