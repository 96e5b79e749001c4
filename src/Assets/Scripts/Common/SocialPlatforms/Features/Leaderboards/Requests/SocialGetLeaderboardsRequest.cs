/*
 * Abstract base for a request that fetches leaderboards through a SocialLeaderboardProvider for
 * one platform and settings type. Subclasses supply the resulting list through SocialLeaderboards,
 * while the provider goes to the base request.
 */
using System;
using System.Collections.Generic;
using Dravonex;
using Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards;

namespace Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards.Requests

{
	public abstract class SocialGetLeaderboardsRequest<TProvider, TPlatformProvider, TSettings> : SocialRequest<TProvider, TPlatformProvider, TSettings>, ISocialGetLeaderboardsRequest, ISyncOperation, IDisposable
		where TProvider : SocialLeaderboardProvider<TPlatformProvider, TSettings>
		where TPlatformProvider : SocialPlatformProvider<TSettings>
		where TSettings : ISocialSettings
	{


		public abstract List<SocialLeaderboard> SocialLeaderboards { get; }


		protected SocialGetLeaderboardsRequest(TProvider provider) : base(provider)
		{

		}
	}
}
