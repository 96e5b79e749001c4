/*
 * Brings up core services when its object wakes. Awake calls InitializeServices, which first sets
 * the App base layout and runs config setup. It then creates SubsceneManager, SceneManager with
 * the substrate scenes, ScreenshotMaker and OverlieSingleton, logging each step. Subclasses change
 * the layout, scene list or config setup through the virtual members.
 */
using UnityEngine;

internal class BootstrapController : MonoBehaviour
{
    protected virtual void Awake()
    {
        this.InitializeServices();
    }

    protected virtual void Start()
    {

    }

    protected virtual void OnApplicationQuit()
    {

    }

    protected virtual void InitializeServices()
    {
        Singleton<DebugController>.Instance.Log("App");
        Singleton<App>.Instance.SetBaseLayout(this.BaseLayout);

        Singleton<DebugController>.Instance.Log("Initialize Config");
        InitializeConfig();

        Singleton<DebugController>.Instance.Log("SubsceneManager");
        // The ToString result is discarded; the call only makes Instance be evaluated at this
        // point in the sequence.
        Singleton<SubsceneManager>.Instance.ToString();

        Singleton<DebugController>.Instance.Log("SceneManager");
        Singleton<SceneManager>.Instance.RegisterSubstrateScenes(this.GetSubstrateScenes());
        
        Singleton<DebugController>.Instance.Log("ScreenshotMaker");
        Singleton<ScreenshotMaker>.Instance.ToString();
        
        Singleton<DebugController>.Instance.Log("OverlieSingleton");
        OverlieSingleton.Instance.ToString();
    }

    protected virtual Vector2 BaseLayout
    {
        get
        {
            // Default reference resolution of 960 by 640.
            return new Vector2(960, 640);
        }
        private set
        {
        }
    }
    
    protected virtual string[] GetSubstrateScenes()
    {
        return new string[0];
    }

    protected virtual void InitializeConfig()
    {
        // The base ConfigInitializer.Init does nothing; override this method to run a subclass.
        ConfigInitializer initializer = new ConfigInitializer();
        initializer.Init();
    }
}
