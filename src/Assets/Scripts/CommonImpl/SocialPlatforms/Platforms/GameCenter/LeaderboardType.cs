/*
 * Leaderboard kinds used as ID keys. Undefined is first, so it is the default value.
 */
namespace Assets.Scripts.CommonImpl.SocialPlatforms.Platforms.GameCenter
{
	public enum LeaderboardType
	{
		Undefined,

		Score
	}
}
