/*
 * Extends the base bootstrap by touching the Game singleton and registering UI sounds after the
 * base services start, and sets a base layout of 640 by 960.
 */
using UnityEngine;

class CreepsBootstrapController : BootstrapController
{
    public CreepsUISoundContextProvider AudioContextProvider;

    protected override void InitializeServices()
    {
        base.InitializeServices();
		Singleton<Game>.Instance.ToString();
        // Sound registration comes after the base services, and it needs AudioContextProvider to
        // be assigned in the inspector.
        AudioContextProvider.RegisterSounds();
    }

    protected override Vector2 BaseLayout
    {
        get { return new Vector2(640, 960); }
    }
}
