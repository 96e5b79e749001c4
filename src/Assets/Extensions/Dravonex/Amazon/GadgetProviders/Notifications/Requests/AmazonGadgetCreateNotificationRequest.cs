/*
 * Schedules a local notification through the Android notification manager, finishes synchronously
 * and exposes the manager's integer ID as a string.
 */
using System;
using Assets.Scripts.Common.Gadgets.Notifications.Requests;

namespace Assets.Extensions.Dravonex.Amazon.GadgetProviders.Notifications.Requests
{
        public class AmazonGadgetCreateNotificationRequest : GadgetCreateNotificationRequest<AmazonNotificationProvider, AmazonGadgetProvider, IAmazonGadgetSetting>
        {
                private readonly string id;

                public AmazonGadgetCreateNotificationRequest(string title, string text, TimeSpan time, AmazonNotificationProvider provider) : base(provider)
                {
                        // The cast truncates the delay to whole seconds, so 90.7 seconds becomes
                        // 90. The remove request parses the string ID back to an integer.
                        int localNotificationID = AndroidNotificationManager.instance.ScheduleLocalNotification(title, text, (int)time.TotalSeconds);
                        id = localNotificationID.ToString();
                        IsComplete = IsSuccess = true;
                }

                public override string ID
                {
                        get { return id; }
                }
        }
}
