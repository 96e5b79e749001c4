/*
 * Plugin that builds the Android providers from settings passed to its constructor. Through its
 * explicit IPlugin methods it returns a new AndroidGadgetProvider for gadget features and a new
 * GooglePlaySocialPlatformProvider for social features on each call. The ads factory returns null,
 * so no ads provider comes from this plugin, and Identifier returns the IDENTIFIER constant.
 */
using Assets.Extensions.Dravonex.AndroidNative.GadgetProviders;
using Assets.Extensions.Dravonex.AndroidNative.SocialProviders;
using Assets.Scripts.Common.Gadgets;
using Assets.Scripts.Common.SocialPlatforms;
using Assets.Scripts.Common.Ads;
namespace Assets.Scripts.Common.Plugins
{
    public class AndroidNativePlugin : IPlugin
    {

        public const string IDENTIFIER = "ANDROID_NATIVE_DRAVONEX_PLUGIN";
        private readonly IAndroidGadgetSetting gadgetSetting;
        private readonly IGooglePlaySocialSettings socialSettings;

        public AndroidNativePlugin(IAndroidGadgetSetting gadgetSetting, IGooglePlaySocialSettings socialSettings)
        {
            this.gadgetSetting = gadgetSetting;
            this.socialSettings = socialSettings;
        }

        IGadgetProvider IPlugin.CreateGadgetProvider()
        {
            return new AndroidGadgetProvider(gadgetSetting);
        }

        ISocialPlatformProvider IPlugin.CreateSocialPlatformProvider()
        {
            return new GooglePlaySocialPlatformProvider(socialSettings);
        }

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
