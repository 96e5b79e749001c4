/*
 * Registers the Chartboost ads integration as a plugin. It supplies no gadget or social platform
 * provider, and it builds a Chartboost-backed ads provider from the settings passed at
 * construction.
 */
using Assets.Scripts.Common.Ads.Types.Chartboost;

namespace Assets.Extensions.Dravonex.Chartboost
{
    using Scripts.Common.Ads;
    using Scripts.Common.Gadgets;
    using Scripts.Common.Plugins;
    using Scripts.Common.SocialPlatforms;

    public class ChartboostPlugin : IPlugin
    {
        public const string IDENTIFIER = "CHARTBOOST_DRAVONEX_PLUGIN";

        private readonly ICAdsSettings adsSettings;

        public ChartboostPlugin(ICAdsSettings adsSettings)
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
        /// Each call creates a new provider, which subscribes to the SDK's static events and may
        /// start loading an interstitial.
        /// </summary>
        IAdsProvider IPlugin.CreateAdsProvider(IAdsManager manager)
        {
            return new CAdsProvider(manager, this.adsSettings);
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
