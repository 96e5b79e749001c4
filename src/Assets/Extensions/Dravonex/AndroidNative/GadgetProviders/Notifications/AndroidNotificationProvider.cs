/*
 * Android notification entry point: CreateNotification schedules a local notification and
 * RemoveNotification cancels one, each returning a new request built with this provider, and the
 * ID a create request exposes is the string to pass back to RemoveNotification.
 */
using System;
using Assets.Scripts.Common.Gadgets.Notifications;
using Assets.Extensions.Dravonex.AndroidNative.GadgetProviders.Notifications.Requests;
using Assets.Scripts.Common.Gadgets.Notifications.Requests;
namespace Assets.Extensions.Dravonex.AndroidNative.GadgetProviders.Notifications
{
    public class AndroidNotificationProvider : NotificationProvider<AndroidGadgetProvider, IAndroidGadgetSetting>
    {

        #region NotificationProvider's methods

        public AndroidNotificationProvider(AndroidGadgetProvider provider) : base(provider) { }
        public override IGadgetCreateNotificationRequest CreateNotification(string title, string text, TimeSpan time)
        {
            return new AndroidGadgetCreateNotificationRequest(title, text, time, this);
        }

        public override IGadgetRemoveNotificationRequest RemoveNotification(string id)
        {
            return new AndroidGadgetRemoveNotificationRequest(id, this);
        }
        #endregion
    }
}
