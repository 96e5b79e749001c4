/*
 * Request that submits a score to a leaderboard.
 */
using System;
using Dravonex;

namespace Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards.Requests
{
	public interface ISocialUpdateScoreRequest : IDisposable, ISocialRequest, ISyncOperation
	{
	}
}
