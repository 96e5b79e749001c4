/*
 * Marker for one feature (users, achievements, leaderboards) of a social platform provider.
 */
namespace Assets.Scripts.Common.SocialPlatforms
{
	public interface ISocialFeatureProvider
	{
	}
}
