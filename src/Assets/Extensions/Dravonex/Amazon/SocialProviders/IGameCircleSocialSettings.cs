/*
 * GameCircle settings: the app id.
 */
using Assets.Scripts.Common.SocialPlatforms;

namespace Assets.Extensions.Dravonex.Amazon.SocialProviders
{
    public interface IGameCircleSocialSettings : ISocialSettings
    {
        string AppID { get; }
    }
}
