/*
 * Social settings extended with a dictionary that maps leaderboard types to string leaderboard
 * IDs.
 */
using System.Collections.Generic;
using Assets.Scripts.Common.SocialPlatforms;
using Assets.Scripts.CommonImpl.SocialPlatforms.Platforms.GameCenter;

namespace Assets.Scripts.CommonImpl.SocialPlatforms
{
	public interface ICreepSocialSettings : ISocialSettings
	{
		Dictionary<LeaderboardType, string> LeaderBoardIDs { get; }
	}
}
