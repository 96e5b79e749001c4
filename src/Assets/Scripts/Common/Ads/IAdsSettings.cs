/*
 * Marker for the settings an ads provider is built with; each network's settings extend it.
 */
namespace Assets.Scripts.Common.Ads
{
    public interface IAdsSettings
    {
    }
}
