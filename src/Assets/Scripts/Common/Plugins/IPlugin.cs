namespace Assets.Scripts.Common.Plugins
{
    #region Usings

    using Assets.Scripts.Common.Ads;
    using Assets.Scripts.Common.Gadgets;
    using Assets.Scripts.Common.SocialPlatforms;

    #endregion

    /// <summary>
    /// One platform SDK integration; each factory returns null when the plugin has no such provider
    /// </summary>
    public interface IPlugin
    {
        #region Public Methods

        IGadgetProvider CreateGadgetProvider();

        ISocialPlatformProvider CreateSocialPlatformProvider();

        IAdsProvider CreateAdsProvider(IAdsManager manager);

        #endregion

        #region Public Properties

        string Identifier { get; }

        #endregion
    }
}
