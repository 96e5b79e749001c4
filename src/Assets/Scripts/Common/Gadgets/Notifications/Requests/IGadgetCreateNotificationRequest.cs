/*
 * Request that schedules a local notification; ID is what removes it later.
 */
namespace Assets.Scripts.Common.Gadgets.Notifications.Requests
{
    public interface IGadgetCreateNotificationRequest : IGadgetRequest
    {
        string ID { get; }
    }
}
