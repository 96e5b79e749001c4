/*
 * Cancels a local notification by ID and reports success synchronously.
 */
using Assets.Scripts.Common.Gadgets.Notifications.Requests;

namespace Assets.Extensions.Dravonex.Amazon.GadgetProviders.Notifications.Requests
{
        public class AmazonGadgetRemoveNotificationRequest : GadgetRemoveNotificationRequest<AmazonNotificationProvider, AmazonGadgetProvider, IAmazonGadgetSetting>
        {
                public AmazonGadgetRemoveNotificationRequest(string id, AmazonNotificationProvider provider) : base(provider)
                {
                        // int.Parse throws FormatException for any ID that is not a decimal
                        // integer, such as one that did not come from a create request.
                        AndroidNotificationManager.instance.CancelLocalNotification(int.Parse(id), true);
                        IsComplete = IsSuccess = true;
                }
        }
}
