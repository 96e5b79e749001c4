/*
 * Connects the banner ad provider to the host plugin system. Only the ads factory returns an
 * object, built from the settings given at construction; the gadget and social platform factories
 * return null.
 */
using Assets.Extensions.Dravonex.AdMob.AdsProviders;
using Assets.Scripts.Common.Ads;
using Assets.Scripts.Common.Gadgets;
using Assets.Scripts.Common.Plugins;
using Assets.Scripts.Common.SocialPlatforms;

namespace Assets.Extensions.Dravonex.AdMob
{
    public class AdMobPlugin : IPlugin
    {
        public const string IDENTIFIER = "AD_MOB_DRAVONEX_PLUGIN";

        private readonly IGAdsSettings adsSettings;

        public AdMobPlugin(IGAdsSettings adsSettings)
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

        /// <summary>
        /// Each call builds a new provider, which creates its own banner view and starts loading at
        /// once.
        /// </summary>
        IAdsProvider IPlugin.CreateAdsProvider(IAdsManager manager)
        {
            return new GAdsProvider(manager, adsSettings);
        }

        public string Identifier
        {
            get { return IDENTIFIER; }
        }
    }
}
