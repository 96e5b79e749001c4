/*
 * Request that sends one achievement update.
 */
using System;
using Dravonex;

namespace Assets.Scripts.Common.SocialPlatforms.Features.Achievements.Requests
{
	public interface ISocialUpdateAchievementRequest : IDisposable, ISocialRequest, ISyncOperation
	{
	}
}
