/*
 * Abstract base for a request that submits a score, typed to a leaderboard provider for a given
 * platform and settings type. Only the constructor is defined here.
 */
using System;
using Dravonex;
using Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards;

namespace Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards.Requests
{
	public abstract class SocialUpdateScoreRequest<TProvider, TPlatformProvider, TSettings> : SocialRequest<TProvider, TPlatformProvider, TSettings>, ISocialUpdateScoreRequest, ISyncOperation, IDisposable
		where TProvider : SocialLeaderboardProvider<TPlatformProvider, TSettings>
		where TPlatformProvider : SocialPlatformProvider<TSettings>
		where TSettings : ISocialSettings

	{
		protected SocialUpdateScoreRequest(TProvider provider) : base(provider)
		{

		}
	}
}
