/*
 * Contract for a platform's achievement feature. Subclasses return request objects, one for
 * reading all achievements and one for updating a single achievement, built over a platform
 * provider of the matching settings type.
 */
using Assets.Scripts.Common.SocialPlatforms.Features.Achievements.Requests;

namespace Assets.Scripts.Common.SocialPlatforms.Features.Achievements
{
	public abstract class SocialAchievementProvider<TPlatformProvider, TSettings> : SocialFeatureProvider<TPlatformProvider, TSettings>, ISocialAchievementProvider
		where TPlatformProvider : SocialPlatformProvider<TSettings>
		where TSettings : ISocialSettings
	{
		protected SocialAchievementProvider(TPlatformProvider platformProvider) : base(platformProvider)
		{
		}

		public abstract ISocialGetAchievementsRequest GetSocialAchievements();
		public abstract ISocialUpdateAchievementRequest Update(SocialAchievement socialAchievement);
	}
}
