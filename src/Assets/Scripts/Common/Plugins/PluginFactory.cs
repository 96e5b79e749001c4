/*
 * Maps plugin identifier strings to new plugin instances, each built with freshly created settings
 * objects. PlatformConfiguration calls this once per identifier, so each configuration gets plugin
 * instances of its own.
 */
namespace Assets.Scripts.Common.Plugins
{
    #region Usings

    using System;
    using Assets.Scripts.CommonImpl.Gadgets.Types.Amazon;
    using Assets.Scripts.CommonImpl.SocialPlatforms.Platforms.GameCircle;

    #endregion

    /// <summary>
    /// Class for creating plugins
    /// </summary>
    public static class PluginFactory
    {
        #region Public Methods

        /// <summary>
        /// Factory Method for creating plugins by unique identifiers
        /// </summary>
        public static IPlugin CreatePlugin(string identifier)
        {
            // The whole string must match exactly and case-sensitively; null matches no case and
            // falls through to the exception.
            switch (identifier)
            {
                case "AD_MOB_DRAVONEX_PLUGIN":
                    {
						// Ad plugins take a single settings object, as do the DRAVONEX_ADS,
						// Chartboost and Vungle cases.
						return new Extensions.Dravonex.AdMob.AdMobPlugin(new CommonImpl.Ads.Types.GooglePlay.CreepGAdsSettings());
                    }

                case "AMAZON_DRAVONEX_PLUGIN":
                    {
                        // Gadget-and-social plugins take two settings objects, gadget settings
                        // first, then social settings.
                        return new Extensions.Dravonex.Amazon.AmazonPlugin(new CreepAmazonGadgetSettings(), new CreepGameCircleSocialSettings());
                    }

                case "ANDROID_NATIVE_DRAVONEX_PLUGIN":
                    {
                        // Pairs the Android gadget settings with the Google Play social settings
                        // type.
                        return new AndroidNativePlugin(new CommonImpl.Gadgets.Types.Android.CreepAndroidGadgetSettings(), new CommonImpl.SocialPlatforms.Platforms.GameCenter.CreepGooglePlaySocialSettings());
                    }

				case "DRAVONEX_ADS_DRAVONEX_PLUGIN":
					{
						return new Extensions.Dravonex.DravonexAds.DravonexAdsPlugin(new CommonImpl.Ads.Types.Dravonex.CreepDravonexAdsSettings());
					}

                case "CHARTBOOST_DRAVONEX_PLUGIN":
                    {
						return new Extensions.Dravonex.Chartboost.ChartboostPlugin(new CommonImpl.Ads.Types.Chartboost.CreepCAdsSettings());
                    }

                case "IOS_NATIVE_DRAVONEX_PLUGIN":
                    {
						// Pairs the iOS gadget settings with the GameCenter social settings.
						return new Extensions.Dravonex.IOSNative.IOSNativePlugin(new CommonImpl.Gadgets.Types.IOS.CreepIOSGadgetSettings(), new CommonImpl.SocialPlatforms.Platforms.GameCenter.CreepGameCenterSocialSettings());
                    }

                case "VUNGLE_DRAVONEX_PLUGIN":
                    {
						return new Extensions.Dravonex.Vungle.VunglePlugin(new CommonImpl.Ads.Types.Vungle.CreepVAdsSettings());
                    }
            }

            // Reached only when no case returns. The exception propagates out of the
            // PlatformConfiguration constructor and so out of PlatformSettings.Configuration.
            throw new ArgumentException("Unknowed Plugin identifier", "identifier");
        }

        #endregion
    }
}
