/*
 * Sets up the Amazon platform. The base constructor turns the four identifiers below into plugin
 * instances in the order listed, and both index properties select position 0.
 */
namespace Assets.Scripts.Common.PlatformConfigurations.Configurations
{
    #region Usings

    using Assets.Scripts.CommonImpl.Gadgets.Types.Amazon;
    using Assets.Scripts.CommonImpl.SocialPlatforms.Platforms.GameCircle;

    #endregion

    #region Using Configuration

    internal class AmazonPlatformConfiguration : PlatformConfiguration
    {
        #region Constructors

        /// <summary>
        /// Order matters, because the base fills Plugins in this sequence, which puts the Amazon
        /// plugin at position 0.
        /// </summary>
        public AmazonPlatformConfiguration()
            : base(
                PlatformType.Amazon, 
                      "AMAZON_DRAVONEX_PLUGIN", 
                      "AD_MOB_DRAVONEX_PLUGIN",
                      "CHARTBOOST_DRAVONEX_PLUGIN",
					  "VUNGLE_DRAVONEX_PLUGIN")
        {
        }

        #endregion

        #region Base Members

        /// <summary>
        /// 0 is the slot of AMAZON_DRAVONEX_PLUGIN, the first identifier listed.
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
