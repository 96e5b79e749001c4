/*
 * Attaches the Chartboost SDK component to the singleton's root GameObject on Init; Load does no
 * work of its own.
 */
namespace Assets.Scripts.Common.Ads.Types.Chartboost
{
    using ChartboostSDK;
    using UnityEngine;

    internal class ChartboostSingleton : Singleton<ChartboostSingleton>
    {
        protected override void Init(GameObject root)
        {
            root.AddComponent<Chartboost>();
        }

        public void Load()
        {
            return;
        }
    }
}
