/*
 * Request that reads the achievements of a platform.
 */
using System;
using System.Collections.Generic;
using Dravonex;

namespace Assets.Scripts.Common.SocialPlatforms.Features.Achievements.Requests
{
	public interface ISocialGetAchievementsRequest : IDisposable, ISocialRequest, ISyncOperation
	{
		List<SocialAchievement> SocialAchievements { get; }
	}
}
