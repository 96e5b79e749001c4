/*
 * Registers the Dravonex ads integration as a plugin whose only contribution is an ads provider
 * built from the settings given at construction.
 */
using Assets.Extensions.Dravonex.DravonexAds.AdsProviders;
using Assets.Scripts.Common.Ads;
using Assets.Scripts.Common.Gadgets;
using Assets.Scripts.Common.Plugins;
using Assets.Scripts.Common.SocialPlatforms;

namespace Assets.Extensions.Dravonex.DravonexAds
{
    public class DravonexAdsPlugin : IPlugin
    {
        public const string IDENTIFIER = "DRAVONEX_ADS_DRAVONEX_PLUGIN";

        private readonly IDravonexAdsSettings adsSettings;

        public DravonexAdsPlugin(IDravonexAdsSettings adsSettings)
        {
           this.adsSettings = adsSettings;
        }

        /// <summary>
        /// The interface members are implemented explicitly, so they can be reached only through an
        /// IPlugin reference; null here means no gadget provider is offered.
        /// </summary>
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
            return new DravonexAdsProvider(manager, this.adsSettings);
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
