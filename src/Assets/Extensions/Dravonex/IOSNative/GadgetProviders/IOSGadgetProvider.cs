/*
 * Sets up the iOS gadget provider. The constructor writes the app ID and product ID list from the
 * settings into the shared native settings singleton and turns off fake editor events. It then
 * creates one billing provider and one notification provider, which last for this provider's
 * lifetime. The two properties return those same instances on every read.
 */
using Assets.Extensions.Dravonex.IOSNative.GadgetProviders.Billing;
using Assets.Extensions.Dravonex.IOSNative.GadgetProviders.Notifications;
using Assets.Scripts.Common.Gadgets;
using Assets.Scripts.Common.Gadgets.Billing;
using Assets.Scripts.Common.Gadgets.Notifications;

namespace Assets.Extensions.Dravonex.IOSNative.GadgetProviders
{
    public class IOSGadgetProvider : GadgetProvider<IIOSGadgetSetting>
    {
        private readonly IOSBillingProvider billingProvider;
        private readonly IOSNotificationProvider notificationProvider;

        public IOSGadgetProvider(IIOSGadgetSetting settings)
            : base(settings, GadgetType.IOS)
        {
            IOSNativeSettings.Instance.SendFakeEventsInEditor = false;

            IOSNativeSettings.Instance.AppleId = settings.AppID;
            IOSNativeSettings.Instance.InAppProducts = settings.ProductIDs;

            billingProvider = new IOSBillingProvider(this);
            notificationProvider = new IOSNotificationProvider(this);
        }

        public override IBillingProvider BillingProvider
        {
            get { return billingProvider; }
        }

        public override INotificationProvider NotificationProvider
        {
            get { return notificationProvider; }
        }
    }
}
