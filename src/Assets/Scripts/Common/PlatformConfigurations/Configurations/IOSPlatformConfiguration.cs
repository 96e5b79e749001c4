/*
 * Sets up the iOS platform. Five plugins are built in the order listed, with the iOS native plugin
 * first, and both index properties point at it.
 */
namespace Assets.Scripts.Common.PlatformConfigurations.Configurations
{
    #region Usings

	using Assets.Scripts.CommonImpl.Gadgets.Types.IOS;
    using Assets.Scripts.CommonImpl.SocialPlatforms.Platforms.GameCenter;

    #endregion

    #region Using Configuration

    internal class IOSPlatformConfiguration : PlatformConfiguration
    {
        #region Constructors

        /// <summary>
        /// Unlike the Google Play and Amazon lists, this one ends with
        /// DRAVONEX_ADS_DRAVONEX_PLUGIN, giving five plugins.
        /// </summary>
        public IOSPlatformConfiguration()
            : base(PlatformType.IOS, 
                        "IOS_NATIVE_DRAVONEX_PLUGIN", 
                        "AD_MOB_DRAVONEX_PLUGIN", "CHARTBOOST_DRAVONEX_PLUGIN", "VUNGLE_DRAVONEX_PLUGIN", "DRAVONEX_ADS_DRAVONEX_PLUGIN")
        {
        }

        #endregion

        #region Base Members

        /// <summary>
        /// 0 selects IOS_NATIVE_DRAVONEX_PLUGIN.
        /// </summary>
        public override int GadgetPluginIndex
        {
            get
            {
				return 0;
            }
        }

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
