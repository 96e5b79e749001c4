/*
 * Holds a GameCircle achievement's ID and progress in memory. It makes no SDK calls, and setting
 * Progress only changes the stored value.
 */
using Assets.Scripts.Common.SocialPlatforms;
using Assets.Scripts.Common.SocialPlatforms.Features.Achievements;

namespace Assets.Extensions.Dravonex.Amazon.SocialProviders.Features.Achievements
{
        public class GcSocialAchievement : SocialAchievement
        {
                private readonly string achievementID;
                private double progress;

                /// <summary>
                /// Tags the object with the GameCircle platform type and stores the progress
                /// exactly as given, with no range check.
                /// </summary>
                public GcSocialAchievement(string achievementID, double progress) : base(SocialPlatformType.GameCircle)
                {
                        this.achievementID = achievementID;
                        this.progress = progress;
                }

                public override string AchievementID
                {
                        get { return achievementID; }
                }

                public override double Progress
                {
                        set { progress = value; }
                        get { return progress; }
                }
        }
}
