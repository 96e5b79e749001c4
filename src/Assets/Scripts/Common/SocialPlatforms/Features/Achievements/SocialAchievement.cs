/*
 * Platform-neutral achievement with an identifier and a settable progress value; the platform type
 * is passed on to SocialItem.
 */
using System;

namespace Assets.Scripts.Common.SocialPlatforms.Features.Achievements
{
	public abstract class SocialAchievement : SocialItem
	{
		public abstract string AchievementID { get; }
		public abstract double Progress { get; set; }

		protected SocialAchievement(SocialPlatformType platformType) : base(platformType)
		{

		}
	}
}
