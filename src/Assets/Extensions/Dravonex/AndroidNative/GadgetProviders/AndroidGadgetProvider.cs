/*
 * Android gadget provider that ties billing and notification support to one IAndroidGadgetSetting.
 * Its constructor copies the settings' product IDs into
 * AndroidNativeSettings.Instance.InAppProducts, then builds the billing and notification
 * providers, each handed this gadget provider. The two properties return those same instances for
 * the provider's lifetime.
 */
using Assets.Scripts.Common.Gadgets.Notifications;
using Assets.Scripts.Common.Gadgets;
using Assets.Scripts.Common.Gadgets.Billing;
using Assets.Extensions.Dravonex.AndroidNative.GadgetProviders.Billing;
using Assets.Extensions.Dravonex.AndroidNative.GadgetProviders.Notifications;
namespace Assets.Extensions.Dravonex.AndroidNative.GadgetProviders
{
    public class AndroidGadgetProvider : GadgetProvider<IAndroidGadgetSetting>
    {

        #region Private members

        private readonly AndroidBillingProvider billingProvider;
        private readonly AndroidNotificationProvider notificationProvider;
        #endregion

        #region GadgetProvider's overrides

        public AndroidGadgetProvider(IAndroidGadgetSetting settings) : base(settings, GadgetType.Android)
        {
            // Done before the providers are built, so any store work they start sees these product
            // IDs.
            AndroidNativeSettings.Instance.InAppProducts = settings.ProductIDs;
            billingProvider = new AndroidBillingProvider(this);
            notificationProvider = new AndroidNotificationProvider(this);
        }

        public override IBillingProvider BillingProvider
        {
            get
            {
                return billingProvider;
            }
        }

        public override INotificationProvider NotificationProvider
        {
            get
            {
                return notificationProvider;
            }
        }
        #endregion
    }
}
