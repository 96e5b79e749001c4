/*
 * Holds the Vungle app IDs for Android and iOS, fixed in the constructor and exposed only through
 * explicit IVAdsSettings properties.
 */
using Assets.Scripts.Common.Ads.Types.Vungle;

namespace Assets.Scripts.CommonImpl.Ads.Types.Vungle
{
	/// <summary>
    /// Creep vungle ads settings.
    /// </summary>
    public class CreepVAdsSettings : IVAdsSettings
    {
        private readonly string androidAppId;

        private readonly string iosAppId;

        public CreepVAdsSettings()
        {
            this.androidAppId = "YOUR_VUNGLE_ANDROID_APP_ID";
            this.iosAppId = "YOUR_VUNGLE_IOS_APP_ID";
        }

        /// <summary>
        /// Explicit members are reachable only through an IVAdsSettings reference, not through this
        /// class type.
        /// </summary>
        string IVAdsSettings.AndroidAppId
        {
            get
            {
                return androidAppId;
            }
        }

        string IVAdsSettings.IOSAppId
        {
            get
            {
                return iosAppId;
            }
        }
    }
}
