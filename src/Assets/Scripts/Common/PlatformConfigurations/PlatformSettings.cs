/*
 * Holds the selected platform type in a serialized field and builds the matching
 * PlatformConfiguration the first time it is asked for. The configuration is cached and dropped
 * whenever the type changes, so the next read rebuilds it, plugins included, for the new platform.
 * PathSettings gives the settings base type its folder and file name.
 */
namespace Assets.Scripts.Common.PlatformConfigurations
{
    #region Usings

    using Assets.Scripts.Common.PlatformConfigurations.Configurations;
    using UnityEngine;

    #endregion

    /// <summary>
    /// Singleton which stores configuration of platform settings
    /// </summary>
    public class PlatformSettings : SettingsSingleton<PlatformSettings, PlatformSettings.PathSettings>
    {
        #region Args

        public class PathSettings : ISettingsPath
        {
            #region Public Methods

            public string GetFolder()
            {
                return "Settings";
            }

            public string GetFileName()
            {
                return "PlatformSettings";
            }
            #endregion
        }
        #endregion

        #region Fields

        /// <summary>
        /// Serialized by Unity, and read and written through the PlatformType property.
        /// </summary>
        [SerializeField]
        private PlatformType platformType;

        /// <summary>
        /// Cache for Configuration; null means it has not been built yet.
        /// </summary>
        private PlatformConfiguration configuration;
        #endregion

        #region Properties

        public PlatformType PlatformType
        {
            get
            {
                return this.platformType;
            }

            set
            {
                // Setting the same value keeps the cached configuration, so its plugins are not
                // recreated.
                if (this.platformType == value)
                {
                    return;
                }

                // Dropping the cache makes the next Configuration read build plugins for the new
                // type.
                this.configuration = null;
                this.platformType  = value;
            }
        }

        public PlatformConfiguration Configuration
        {
            get
            {
                if (this.configuration != null)
                {
                    return this.configuration;
                }

                switch (PlatformType)
                {
                    case PlatformType.IOS:
                        return this.configuration = new IOSPlatformConfiguration();
                    case PlatformType.GooglePlay:
                        return this.configuration = new GooglePlayPlatformConfiguration();
                    case PlatformType.Amazon:
                        return this.configuration = new AmazonPlatformConfiguration();
                    case PlatformType.Windows:
                        return this.configuration = new WindowsPlatformConfiguration();
                    // An unknown type returns null and caches nothing, so every later read runs
                    // the switch again.
                    default:
                        return null;
                }
            }
        }
        #endregion
    }
}
