/*
 * Sets up the Windows platform with a single plugin, the DRAVONEX_ADS one; no native gadget or
 * social plugin is listed.
 */
namespace Assets.Scripts.Common.PlatformConfigurations.Configurations
{
    #region Usings

    using Assets.Scripts.Common.PlatformConfigurations;

    #endregion

    internal class WindowsPlatformConfiguration : PlatformConfiguration
    {
        #region Constructors

        public WindowsPlatformConfiguration()
            : base(PlatformType.Windows, "DRAVONEX_ADS_DRAVONEX_PLUGIN")
        {
        }

        #endregion

        #region Base Members

        /// <summary>
        /// With one plugin, 0 is the only valid position, so both indices refer to the ads plugin.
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
}
