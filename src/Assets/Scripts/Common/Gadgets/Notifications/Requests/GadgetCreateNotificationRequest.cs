/*
 * Base for a request that schedules a notification. After the operation GadgetManager passes this
 * request's ID to the caller, and that ID is the value later given to RemoveNotification.
 */
using Assets.Scripts.Common.Gadgets.Notifications.Requests;

namespace Assets.Scripts.Common.Gadgets.Notifications.Requests
{
    public abstract class GadgetCreateNotificationRequest<TProvider, TGadgetProvider, TSettings>
            : GadgetRequest<TProvider, TGadgetProvider, TSettings>, IGadgetCreateNotificationRequest
                where TProvider : NotificationProvider<TGadgetProvider, TSettings>
                where TGadgetProvider : GadgetProvider<TSettings>
                where TSettings : IGadgetSettings
    {
        /// <summary>
        /// Only forwards the provider; the logging and status fields live in GadgetRequest.
        /// </summary>
        protected GadgetCreateNotificationRequest(TProvider provider) : base(provider)
        {
        }

        #region IGadgetCreateNotificationRequest       
        /// <summary>
        /// <see cref="IGadgetCreateNotificationRequest.ID"/>
        /// </summary>
        public abstract string ID { get; }
        #endregion
    }
}
