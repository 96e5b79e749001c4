/*
 * Abstract base for a request that fetches achievements through a SocialAchievementProvider for
 * one platform and settings type. Subclasses expose the fetched items through SocialAchievements.
 */
using System;
using System.Collections.Generic;
using Dravonex;
using Assets.Scripts.Common.SocialPlatforms.Features.Achievements;

namespace Assets.Scripts.Common.SocialPlatforms.Features.Achievements.Requests

{
	public abstract class SocialGetAchievementsRequest<TProvider, TPlatformProvider, TSettings> : SocialRequest<TProvider, TPlatformProvider, TSettings>, ISocialGetAchievementsRequest, ISyncOperation, IDisposable
		where TProvider : SocialAchievementProvider<TPlatformProvider, TSettings>
		where TPlatformProvider : SocialPlatformProvider<TSettings>
		where TSettings : ISocialSettings
	{
		public abstract List<SocialAchievement> SocialAchievements { get; }

		protected SocialGetAchievementsRequest(TProvider provider) : base(provider)
		{

		}
	}
}
