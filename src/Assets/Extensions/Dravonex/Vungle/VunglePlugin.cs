/*
 * Connects the Vungle video interstitial provider to the plugin system. Only the ads factory
 * returns an object, built from the settings given at construction.
 */
using Assets.Scripts.Common.Ads.Types.Vungle;

namespace Assets.Extensions.Dravonex.Vungle
{
    using Scripts.Common.Ads;
    using Scripts.Common.Gadgets;
    using Scripts.Common.Plugins;
    using Scripts.Common.SocialPlatforms;

    public class VunglePlugin : IPlugin
    {
        public const string IDENTIFIER = "VUNGLE_DRAVONEX_PLUGIN";

        private readonly IVAdsSettings adsSettings;

        public VunglePlugin(IVAdsSettings adsSettings)
        {
            this.adsSettings = adsSettings;
        }

        IGadgetProvider IPlugin.CreateGadgetProvider()
        {
            return null;
        }

        ISocialPlatformProvider IPlugin.CreateSocialPlatformProvider()
        {
            return null;
        }

        IAdsProvider IPlugin.CreateAdsProvider(IAdsManager manager)
        {
            return new VAdsProvider(manager, this.adsSettings);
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
