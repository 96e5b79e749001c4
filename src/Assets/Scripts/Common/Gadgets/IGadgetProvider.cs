/*
 * One platform's gadgets: its type, its settings and its billing and notification providers.
 */
using Assets.Scripts.Common.Gadgets.Billing;
using Assets.Scripts.Common.Gadgets.Notifications;

namespace Assets.Scripts.Common.Gadgets
{
    public interface IGadgetProvider
    {
        GadgetType PlatformType { get; }
        IGadgetSettings Settings { get; }
        IBillingProvider BillingProvider { get; }
        INotificationProvider NotificationProvider { get; }
    }
}
