/*
 * Cancels a local notification synchronously and reports success. The id is parsed with int.Parse,
 * so it must be the numeric string the create request produced; anything else throws
 * FormatException.
 */
using Assets.Scripts.Common.Gadgets.Notifications.Requests;

namespace Assets.Extensions.Dravonex.IOSNative.GadgetProviders.Notifications.Requests
{
    public class IOSGadgetRemoveNotificationRequest :
        GadgetRemoveNotificationRequest<IOSNotificationProvider, IOSGadgetProvider, IIOSGadgetSetting
            >
    {
        public IOSGadgetRemoveNotificationRequest(string id, IOSNotificationProvider provider)
            : base(provider)
        {
            ISN_Singleton<IOSNotificationController>.instance.CancelLocalNotificationById(int.Parse(id));

            IsComplete = IsSuccess = true;
        }
    }
}
