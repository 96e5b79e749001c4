/*
 * Platform-neutral leaderboard identified by LeaderboardID, with its platform type passed on to
 * SocialItem.
 */
namespace Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards
{
	public abstract class SocialLeaderboard : SocialItem
	{
		public abstract string LeaderboardID { get; }

		protected SocialLeaderboard(SocialPlatformType platformType) : base(platformType)
		{

		}
	}
}
