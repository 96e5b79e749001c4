/*
 * Sets up the Google Play platform. The base constructor builds one plugin for each identifier
 * below, in order, and both index properties select position 0, the Android native plugin.
 */
namespace Assets.Scripts.Common.PlatformConfigurations.Configurations
{
    #region Usings

	using Assets.Scripts.CommonImpl.Ads.Types.GooglePlay;
	using Assets.Scripts.CommonImpl.Gadgets.Types.Android;
    using Assets.Scripts.CommonImpl.SocialPlatforms.Platforms.GameCenter;

    #endregion

    #region Using Configuration

    internal class GooglePlayPlatformConfiguration : PlatformConfiguration
    {
        #region Constructors

        /// <summary>
        /// Android native comes first, then three ad plugins; an identifier that PluginFactory does
        /// not know makes this constructor throw.
        /// </summary>
        public GooglePlayPlatformConfiguration()
            : base(PlatformType.GooglePlay, 
                        "ANDROID_NATIVE_DRAVONEX_PLUGIN", 
                        "AD_MOB_DRAVONEX_PLUGIN",
                        "CHARTBOOST_DRAVONEX_PLUGIN",
					    "VUNGLE_DRAVONEX_PLUGIN")
        {
        }

        #endregion

        #region Base Members

        public override int GadgetPluginIndex
        {
            get
            {
				return 0;
            }
        }

        /// <summary>
        /// This is the same slot as the gadget index: the Android native plugin.
        /// </summary>
        public override int MainSocialplatformIndex
        {
            get
            {   
				return 0;
            }
        }

        #endregion
    }

    #endregion
}
