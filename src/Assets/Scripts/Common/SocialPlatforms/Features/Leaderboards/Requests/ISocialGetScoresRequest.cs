/*
 * Request that reads scores of a leaderboard.
 */
using System;
using System.Collections.Generic;
using Dravonex;

namespace Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards.Requests
{
	public interface ISocialGetScoresRequest : IDisposable, ISocialRequest, ISyncOperation
	{
		List<SocialScore> Scores { get; }
	}
}
