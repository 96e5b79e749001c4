/*
 * Abstract base for a request that shows leaderboards through a platform's leaderboard provider.
 * It adds no members beyond handing the provider to the base request.
 */
using System;
using Dravonex;
using Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards;

namespace Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards.Requests
{
	public abstract class SocialShowLeaderboardsRequest<TProvider, TPlatformProvider, TSettings> : SocialRequest<TProvider, TPlatformProvider, TSettings>, ISocialShowLeaderboardsRequest, ISyncOperation, IDisposable
		where TProvider : SocialLeaderboardProvider<TPlatformProvider, TSettings>
		where TPlatformProvider : SocialPlatformProvider<TSettings>
		where TSettings : ISocialSettings

	{

		protected SocialShowLeaderboardsRequest(TProvider provider) : base(provider)
		{

		}
	}
}
