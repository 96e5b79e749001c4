/*
 * Cancels a local notification in the constructor and completes as successful; the id must be an
 * integer string such as one from a create request, since int.Parse throws on anything else.
 */
using Assets.Scripts.Common.Gadgets.Notifications.Requests;
namespace Assets.Extensions.Dravonex.AndroidNative.GadgetProviders.Notifications.Requests
{
    public class AndroidGadgetRemoveNotificationRequest : GadgetRemoveNotificationRequest<AndroidNotificationProvider,
    AndroidGadgetProvider, IAndroidGadgetSetting>
    {

        #region GadgetRemoveNotificationRequest's methods

        public AndroidGadgetRemoveNotificationRequest(string id, AndroidNotificationProvider provider) : base(provider)
        {
           AndroidNotificationManager.instance.CancelLocalNotification(int.Parse(id), true);
            IsComplete = IsSuccess = true;
        }

        #endregion
    }
}
