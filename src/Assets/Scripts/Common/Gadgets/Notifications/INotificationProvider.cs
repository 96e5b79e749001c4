/*
 * Local notifications of a platform: requests to schedule one after a delay and to remove one by id.
 */
using System;
using Assets.Scripts.Common.Gadgets.Notifications.Requests;

namespace Assets.Scripts.Common.Gadgets.Notifications
{
    public interface INotificationProvider
    {
        IGadgetCreateNotificationRequest CreateNotification(string title, string text, TimeSpan time);
        IGadgetRemoveNotificationRequest RemoveNotification(string id);
    }
}
