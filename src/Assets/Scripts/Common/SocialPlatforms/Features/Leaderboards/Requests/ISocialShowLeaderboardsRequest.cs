/*
 * Request that shows the platform's leaderboards.
 */
using System;
using Dravonex;

namespace Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards.Requests
{
	public interface ISocialShowLeaderboardsRequest : IDisposable, ISocialRequest, ISyncOperation
	{
	}
}
