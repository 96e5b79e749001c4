/*
 * Connects the Amazon gadgets (billing, notifications) and GameCircle to the plugin system; it has
 * no ads provider.
 */
using Assets.Extensions.Dravonex.Amazon.GadgetProviders;
using Assets.Extensions.Dravonex.Amazon.SocialProviders;
using Assets.Scripts.Common.Ads;
using Assets.Scripts.Common.Gadgets;
using Assets.Scripts.Common.Plugins;
using Assets.Scripts.Common.SocialPlatforms;

namespace Assets.Extensions.Dravonex.Amazon
{
    public class AmazonPlugin : IPlugin
    {
        /// <summary>
        /// Every instance reports this same value through Identifier.
        /// </summary>
        public const string IDENTIFIER = "AMAZON_DRAVONEX_PLUGIN";

        private readonly IAmazonGadgetSetting gadgetSetting;
        private readonly IGameCircleSocialSettings socialSettings;

        /// <summary>
        /// Both settings are kept; each factory call builds a new provider from them, so repeated
        /// calls give separate providers that share these settings objects.
        /// </summary>
        public AmazonPlugin(IAmazonGadgetSetting gadgetSetting, IGameCircleSocialSettings socialSettings)
        {
            this.gadgetSetting = gadgetSetting;
            this.socialSettings = socialSettings;
        }

        /// <summary>
        /// The gadget provider gets only the billing settings, and the social provider gets only
        /// the GameCircle settings.
        /// </summary>
        IGadgetProvider IPlugin.CreateGadgetProvider()
        {
            return new AmazonGadgetProvider(gadgetSetting);
        }

        ISocialPlatformProvider IPlugin.CreateSocialPlatformProvider()
        {
            return new GameCircleSocialPlatformProvider(socialSettings);
        }

        /// <summary>
        /// The manager argument is ignored, and every call returns null.
        /// </summary>
        IAdsProvider IPlugin.CreateAdsProvider(IAdsManager manager)
        {
            return null;
        }

        public string Identifier
        {
            get
            {
                return IDENTIFIER;
            }
        }
    }
}
