/*
 * Base for the billing or notification part of a platform. It keeps the owning GadgetProvider,
 * forwards PlatformType to it, and exposes it with its concrete type so subclasses reach the typed
 * TSettings through GadgetProvider.Settings.
 */
namespace Assets.Scripts.Common.Gadgets
{
    public abstract class GadgetSpecProvider<TGadgetProvider,TSettings> : IGadgetSpecProvider
        where TGadgetProvider : GadgetProvider<TSettings>
        where TSettings : IGadgetSettings
    {
        /// <summary>
        /// Set once in the constructor; PlatformType dereferences it, so a null argument fails on
        /// the first read.
        /// </summary>
        private readonly TGadgetProvider _GadgetProvider;

        protected GadgetSpecProvider(TGadgetProvider gadgetProvider)
        {
            _GadgetProvider = gadgetProvider;
        }

        #region IGadgetSpecProvider
        /// <summary>
        /// <see cref="IGadgetSpecProvider.PlatformType"/>
        /// </summary>
        public GadgetType PlatformType { get { return _GadgetProvider.PlatformType; } }
        #endregion

        #region Interface & Properties

        /// <summary>
        /// Get instance of the <see cref="TGadgetProvider"/> type
        /// </summary>
        public TGadgetProvider GadgetProvider { get { return _GadgetProvider; } }
        #endregion
    }
}
