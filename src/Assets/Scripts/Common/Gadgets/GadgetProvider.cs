using Assets.Scripts.Common.Gadgets.Billing;
using Assets.Scripts.Common.Gadgets.Notifications;

namespace Assets.Scripts.Common.Gadgets
{
    /// <summary>
    /// Base class to provide a gadgets type
    /// </summary>
    /// <typeparam name="TSettings">
    /// It be a type, implement <see cref="IGadgetSettings"/> interface
    /// that contain a settings to init the gadgets-platforms.
    /// </typeparam>
    public abstract class GadgetProvider<TSettings> : IGadgetProvider
        where TSettings : IGadgetSettings
    {
        private readonly TSettings _Settings;
        private readonly GadgetType _PlatformType;

        protected GadgetProvider(TSettings settings, GadgetType platformType)
        {
            _PlatformType = platformType;
            _Settings = settings;
        }

        /// <summary>
        /// Get instance of the <see cref="IBillingProvider"/> interface
        /// </summary>
        public abstract IBillingProvider BillingProvider { get; }

        /// <summary>
        /// Get instance of the <see cref="INotificationProvider"/> interface
        /// </summary>
        public abstract INotificationProvider NotificationProvider { get; }

        #region IGadgetProvider

        /// <summary>
        /// <see cref="IGadgetProvider.Settings"/>
        /// </summary>
        IGadgetSettings IGadgetProvider.Settings { get { return _Settings; } }

        /// <summary>
        /// Get instance of the <see cref="TSettings"/> type
        /// </summary>
        public TSettings Settings { get { return _Settings; } }

        /// <summary>
        /// <see cref="IGadgetProvider.PlatformType"/>
        /// </summary>
        public GadgetType PlatformType { get { return _PlatformType; } }

        #endregion
    }
}
