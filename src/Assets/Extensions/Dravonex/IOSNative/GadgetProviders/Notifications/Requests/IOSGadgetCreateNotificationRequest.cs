/*
 * Schedules a native local notification in its constructor and completes synchronously with
 * success. The delay is passed as whole seconds, so 90.7 seconds becomes 90. The integer id the
 * controller returns is kept as a string so that RemoveNotification can parse it back.
 */
using Assets.Scripts.Common.Gadgets.Notifications.Requests;

namespace Assets.Extensions.Dravonex.IOSNative.GadgetProviders.Notifications.Requests
{
    public class IOSGadgetCreateNotificationRequest :
        GadgetCreateNotificationRequest<IOSNotificationProvider, IOSGadgetProvider, IIOSGadgetSetting
            >
    {
        private readonly string id;

        public IOSGadgetCreateNotificationRequest(string text, System.TimeSpan time, IOSNotificationProvider provider)
            : base(provider)
        {
            int notificationId = ISN_Singleton<IOSNotificationController>.instance.ScheduleNotification(
                (int) time.TotalSeconds,
                text,
                false,
                0);

            id = notificationId.ToString();

            IsComplete = IsSuccess = true;
        }

        public override string ID
        {
            get { return id; }
        }
    }
}
