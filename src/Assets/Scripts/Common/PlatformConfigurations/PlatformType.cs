namespace Assets.Scripts.Common.PlatformConfigurations
{
    /// <summary>
    /// Platform the game is built for; PlatformSettings picks its configuration by it
    /// </summary>
    public enum PlatformType
    {
        IOS,
        GooglePlay,
        Amazon,
        Windows
    }
}
