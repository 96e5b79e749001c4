/*
 * Request that reads the leaderboards of a platform.
 */
using System;
using System.Collections.Generic;
using Dravonex;

namespace Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards.Requests
{
	public interface ISocialGetLeaderboardsRequest : IDisposable, ISocialRequest, ISyncOperation
	{
		List<SocialLeaderboard> SocialLeaderboards { get; }
	}
}
