/*
 * The social platforms a provider can stand for; Undefined when there is none.
 */
namespace Assets.Scripts.Common.SocialPlatforms
{
	public enum SocialPlatformType
	{
		Undefined,
		GameCenter,
		GooglePlay,
		GameCircle
	}
}
