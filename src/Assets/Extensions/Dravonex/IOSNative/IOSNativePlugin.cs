/*
 * Plugs the iOS native gadget provider and the Game Center social provider into the common plugin
 * system. It holds the two settings objects given at construction and passes them on when the
 * plugin interface asks for a provider, building a new provider on each call. The factory methods
 * are explicit interface members, reachable only through IPlugin.
 */
using Assets.Extensions.Dravonex.IOSNative.GadgetProviders;
using Assets.Extensions.Dravonex.IOSNative.SocialProviders;
using Assets.Scripts.Common.Ads;
using Assets.Scripts.Common.Gadgets;
using Assets.Scripts.Common.Plugins;
using Assets.Scripts.Common.SocialPlatforms;

namespace Assets.Extensions.Dravonex.IOSNative
{
    public class IOSNativePlugin : IPlugin
    {
        public const string IDENTIFIER = "IOS_NATIVE_DRAVONEX_PLUGIN";

        private readonly IIOSGadgetSetting gadgetSetting;
        private readonly IGameCenterSocialSettings socialSettings;

        public IOSNativePlugin(IIOSGadgetSetting gadgetSetting, IGameCenterSocialSettings socialSettings)
        {
            this.gadgetSetting = gadgetSetting;
            this.socialSettings = socialSettings;
        }

        IGadgetProvider IPlugin.CreateGadgetProvider()
        {
            return new IOSGadgetProvider(gadgetSetting);
        }

        ISocialPlatformProvider IPlugin.CreateSocialPlatformProvider()
        {
            return new GameCenterSocialPlatformProvider(socialSettings);
        }

        IAdsProvider IPlugin.CreateAdsProvider(IAdsManager manager)
        {
            // This plugin supplies no ads provider; callers get null.
            return null;
        }

        public string Identifier
        {
            get { return IDENTIFIER; }
        }
    }
}
