/*
 * Plain value object for an achievement on SocialPlatformType.GooglePlay, holding the ID fixed at
 * construction and a Progress number that can be read and reassigned freely, with no range applied
 * here.
 */
using System;
using Assets.Scripts.Common.SocialPlatforms.Features.Achievements;
using Assets.Scripts.Common.SocialPlatforms;
namespace Assets.Extensions.Dravonex.AndroidNative.SocialProviders.Features.Achievements
{
    public class GPSocialAchievement : SocialAchievement
    {

        #region Private members

        private string achievementID;
        private double progress;
        #endregion

        #region SocialAchievement overrides

        public GPSocialAchievement(string achievementID, double progress) : base(SocialPlatformType.GooglePlay)
        {
            this.achievementID = achievementID;
            this.progress = progress;
        }

        public override string AchievementID
        {
            get
            {
                return achievementID;
            }
        }

        public override double Progress
        {
            get
            {
                return progress;
            }

            set
            {
                progress = value;
            }
        }

        #endregion
    }
}
