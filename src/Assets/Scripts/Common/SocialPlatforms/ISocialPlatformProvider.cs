/*
 * One social platform: its type, its settings and its users, achievement and leaderboard features.
 */
using Assets.Scripts.Common.SocialPlatforms.Features.Achievements;
using Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards;
using Assets.Scripts.Common.SocialPlatforms.Features.Users;

namespace Assets.Scripts.Common.SocialPlatforms
{
	public interface ISocialPlatformProvider
	{
		SocialPlatformType PlatformType { get; }
		ISocialSettings Settings { get; }
		ISocialUsersProvider SocialUsersProvider { get; }
		ISocialAchievementProvider SocialAchievementProvider { get; }
		ISocialLeaderboardProvider SocialLeaderboardProvider { get; }
	}
}
