/*
 * Answers an achievements query with an immediate failure and no data.
 */
using System.Collections.Generic;
using Assets.Scripts.Common.SocialPlatforms.Features.Achievements;
using Assets.Scripts.Common.SocialPlatforms.Features.Achievements.Requests;

namespace Assets.Extensions.Dravonex.Amazon.SocialProviders.Features.Achievements.Requests
{
        public class GCSocialGetAchievementsRequest : SocialGetAchievementsRequest<GCSocialAchievementProvider, GameCircleSocialPlatformProvider, IGameCircleSocialSettings>
        {
                public GCSocialGetAchievementsRequest(GCSocialAchievementProvider provider) : base(provider)
                {
                        IsSuccess = false;
                        IsComplete = true;
                }

                public override List<SocialAchievement> SocialAchievements
                {
                        // A new empty list is built on every read, so anything a caller adds is
                        // gone on the next read.
                        get { return new List<SocialAchievement>(); }
                }
        }
}
