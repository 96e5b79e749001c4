/*
 * Platform-neutral score entry holding a string value, the owning user's ID and a rank.
 */
namespace Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards
{
	public abstract class SocialScore : SocialItem
	{
		public abstract string Value { get; }
		public abstract string UserID { get; }
		public abstract int Rank { get; }

		protected SocialScore(SocialPlatformType platformType) : base(platformType)
		{

		}
	}
}
