/*
 * Base class for per-platform setups. A subclass names its platform and its plugin identifiers,
 * and the constructor creates every plugin at once through PluginFactory.
 */
namespace Assets.Scripts.Common.PlatformConfigurations
{
    #region Usings

    using Assets.Scripts.Common.Plugins;

    #endregion

    /// <summary>
    /// Class for configurate platform wrappers and plugins
    /// </summary>
    public abstract class PlatformConfiguration
    {
        #region Constructors

        /// <summary>
        /// Plugins[i] is built from pluginIdentifiers[i]. No identifiers gives an empty array, and
        /// an unknown one makes the factory throw ArgumentException out of this constructor.
        /// </summary>
        protected PlatformConfiguration(
            PlatformType platformType, params string[] pluginIdentifiers)
        {
            PlatformType = platformType;
            Plugins      = new IPlugin[pluginIdentifiers.Length];

            for (int i = 0; i < pluginIdentifiers.Length; i++)
            {
                Plugins[i] = PluginFactory.CreatePlugin(pluginIdentifiers[i]);
            }
        }

        #endregion

        #region Public Properties

        public abstract int GadgetPluginIndex { get; }

        public abstract int MainSocialplatformIndex { get; }
        #endregion

        #region Public Properties

        public PlatformType PlatformType { get; private set; }

        /// <summary>
        /// Set once in the constructor; the private setter keeps it read-only to callers.
        /// </summary>
        public IPlugin[] Plugins { get; private set; }
        #endregion
    }
}
