/*
 * Base for a request that cancels a notification by its ID. It adds nothing to GadgetRequest,
 * because GadgetManager reads only IsSuccess from it.
 */
namespace Assets.Scripts.Common.Gadgets.Notifications.Requests
{
    /// <summary>
    /// The constraints tie the request to a NotificationProvider with the same settings type.
    /// </summary>
    public abstract class GadgetRemoveNotificationRequest<TProvider, TGadgetProvider, TSettings>
        : GadgetRequest<TProvider, TGadgetProvider, TSettings>, IGadgetRemoveNotificationRequest
            where TProvider : NotificationProvider<TGadgetProvider, TSettings>
            where TGadgetProvider : GadgetProvider<TSettings>
            where TSettings : IGadgetSettings
    {
        /// <summary>
        /// Protected constructor
        /// </summary>
        /// <param name="provider">
        /// Instance of the <see cref="TProvider"/> type
        /// </param>
        protected GadgetRemoveNotificationRequest(TProvider provider) : base(provider)
        {
        }
    }
}
