/*
 * Creates notification requests for the iOS gadget provider. Each call builds a new request that
 * schedules or cancels a native local notification in its constructor, so the work is done by the
 * time the request is returned.
 */
using Assets.Extensions.Dravonex.IOSNative.GadgetProviders.Notifications.Requests;
using Assets.Scripts.Common.Gadgets.Notifications;
using Assets.Scripts.Common.Gadgets.Notifications.Requests;

namespace Assets.Extensions.Dravonex.IOSNative.GadgetProviders.Notifications
{
    public class IOSNotificationProvider :
        NotificationProvider<IOSGadgetProvider, IIOSGadgetSetting
            >
    {
        public IOSNotificationProvider(IOSGadgetProvider provider)
            : base(provider)
        {
        }

        public override IGadgetCreateNotificationRequest CreateNotification(string title, string text,
                                                                            System.TimeSpan time)
        {
            // Only the text and the delay reach the native scheduler.
            return new IOSGadgetCreateNotificationRequest(text, time, this);
        }

        public override IGadgetRemoveNotificationRequest RemoveNotification(string id)
        {
            return new IOSGadgetRemoveNotificationRequest(id, this);
        }
    }
}
