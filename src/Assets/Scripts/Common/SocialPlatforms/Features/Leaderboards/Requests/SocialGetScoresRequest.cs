/*
 * Abstract base for a request that fetches leaderboard scores through a SocialLeaderboardProvider.
 * Subclasses expose the results as Scores, each carrying a value, a user and a rank.
 */
using System;
using System.Collections.Generic;
using Dravonex;
using Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards;

namespace Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards.Requests
{
	public abstract class SocialGetScoresRequest<TProvider, TPlatformProvider, TSettings> : SocialRequest<TProvider, TPlatformProvider, TSettings>, ISocialGetScoresRequest, ISyncOperation, IDisposable
		where TProvider : SocialLeaderboardProvider<TPlatformProvider, TSettings>
		where TPlatformProvider : SocialPlatformProvider<TSettings>
		where TSettings : ISocialSettings

	{
		public abstract List<SocialScore> Scores { get; }

		protected SocialGetScoresRequest(TProvider provider) : base(provider)
		{

		}
	}
}
