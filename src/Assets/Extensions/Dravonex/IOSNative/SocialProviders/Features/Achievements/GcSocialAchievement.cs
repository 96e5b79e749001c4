/*
 * Holds a Game Center achievement as an ID and a progress value, tagged with the GameCenter
 * platform type. The ID is fixed at construction. Progress can be changed later through its
 * setter, which does no range check on the value.
 */
using Assets.Scripts.Common.SocialPlatforms;
using Assets.Scripts.Common.SocialPlatforms.Features.Achievements;

namespace Assets.Extensions.Dravonex.IOSNative.SocialProviders.Features.Achievements
{
    public class GcSocialAchievement : SocialAchievement
    {
        private readonly string achievementID;
        private double progress;

        public GcSocialAchievement(string achievementID, double progress)
            : base(SocialPlatformType.GameCenter)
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
            get { return progress; }
            set { progress = value; }
        }
    }
}
