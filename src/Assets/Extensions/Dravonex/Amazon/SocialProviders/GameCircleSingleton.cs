/*
 * Creating this singleton adds a GameCircleManager component to its root GameObject.
 */
using UnityEngine;

namespace Assets.Extensions.Dravonex.Amazon.SocialProviders
{
    public class GameCircleSingleton : Singleton<GameCircleSingleton>
    {
        protected override void Init(GameObject root)
        {
            root.AddComponent<GameCircleManager>();
        }
    }
}
