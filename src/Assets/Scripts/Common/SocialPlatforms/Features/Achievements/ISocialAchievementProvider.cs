/*
 * Achievement feature of a social platform: requests to read all achievements and to update one.
 */
using Assets.Scripts.Common.SocialPlatforms.Features.Achievements.Requests;

namespace Assets.Scripts.Common.SocialPlatforms.Features.Achievements
{
	public interface ISocialAchievementProvider : ISocialFeatureProvider
	{
		ISocialGetAchievementsRequest GetSocialAchievements();
		ISocialUpdateAchievementRequest Update(SocialAchievement socialAchievement);
	}
}
