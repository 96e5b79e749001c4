/// <summary>
/// Startup hook called by BootstrapController.InitializeConfig; the base Init does nothing.
/// </summary>
public class ConfigInitializer
{
    public ConfigInitializer()
    {
    }

    public virtual void Init()
    {

    }
}
