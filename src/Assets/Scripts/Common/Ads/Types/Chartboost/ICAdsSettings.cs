/*
 * Chartboost settings: the locations whose interstitials the provider caches and shows in turn.
 */
namespace Assets.Scripts.Common.Ads.Types.Chartboost
{
    using System.Collections.Generic;
    using ChartboostSDK;

    public interface ICAdsSettings : IAdsSettings
    {
        List<CBLocation> Locations { get; }
    }
}
