/*
 * Abstract base for a request that sends one achievement update, typed to an achievement provider
 * for a given platform provider and settings type. It adds nothing beyond handing the provider to
 * the base request.
 */
using System;
using Dravonex;
using Assets.Scripts.Common.SocialPlatforms.Features.Achievements;

namespace Assets.Scripts.Common.SocialPlatforms.Features.Achievements.Requests
{
	public abstract class SocialUpdateAchievementRequest<TProvider, TPlatformProvider, TSettings> : SocialRequest<TProvider, TPlatformProvider, TSettings>, ISocialUpdateAchievementRequest, ISyncOperation, IDisposable
		where TProvider : SocialAchievementProvider<TPlatformProvider, TSettings>
		where TPlatformProvider : SocialPlatformProvider<TSettings>
		where TSettings : ISocialSettings

	{
		protected SocialUpdateAchievementRequest(TProvider provider) : base(provider)
		{

		}
	}
}
