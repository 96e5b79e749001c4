/*
 * Marker for the settings a social platform provider is built from.
 */
namespace Assets.Scripts.Common.SocialPlatforms
{
	public interface ISocialSettings
	{
	}
}
