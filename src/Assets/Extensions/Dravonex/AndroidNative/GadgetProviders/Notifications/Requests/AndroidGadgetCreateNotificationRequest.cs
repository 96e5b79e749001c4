/*
 * Schedules an Android local notification inside the constructor and completes as successful at
 * once. The delay is passed as whole seconds, with (int)time.TotalSeconds dropping the fraction,
 * so 90.7 seconds becomes 90. The manager's integer notification ID is kept as a string in ID for
 * later cancellation.
 */
using System;
using Assets.Scripts.Common.Gadgets.Notifications.Requests;
namespace Assets.Extensions.Dravonex.AndroidNative.GadgetProviders.Notifications.Requests
{
    public class AndroidGadgetCreateNotificationRequest : GadgetCreateNotificationRequest<AndroidNotificationProvider,
       AndroidGadgetProvider, IAndroidGadgetSetting>
    {

        #region Private nembers

        private readonly string id;
        #endregion

        #region GadgetCreateNotificationRequest's methods

        public AndroidGadgetCreateNotificationRequest(string title, string text, TimeSpan time, AndroidNotificationProvider provider) : base(provider)
        {
            int notificationId = AndroidNotificationManager.instance.ScheduleLocalNotification(title, text, (int)time.TotalSeconds);
            id = notificationId.ToString();
            IsComplete = IsSuccess = true;
        }

        public override string ID
        {
            get
            {
                return id;
            }
        }
        #endregion
    }
}
