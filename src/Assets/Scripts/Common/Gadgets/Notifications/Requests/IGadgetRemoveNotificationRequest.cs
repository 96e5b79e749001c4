/*
 * Request that removes a scheduled local notification.
 */
namespace Assets.Scripts.Common.Gadgets.Notifications.Requests
{
    public interface IGadgetRemoveNotificationRequest : IGadgetRequest
    {
    }
}
