/*
 * Amazon gadgets: billing through the Amazon in-app purchasing plugin and local notifications.
 */
using Assets.Extensions.Dravonex.Amazon.GadgetProviders.Billing;
using Assets.Extensions.Dravonex.Amazon.GadgetProviders.Notifications;
using Assets.Scripts.Common.Gadgets;
using Assets.Scripts.Common.Gadgets.Billing;
using Assets.Scripts.Common.Gadgets.Notifications;

namespace Assets.Extensions.Dravonex.Amazon.GadgetProviders
{
        /// <summary>
        /// Tags itself GadgetType.Amazon through the base constructor and owns exactly one billing
        /// and one notification provider.
        /// </summary>
        public class AmazonGadgetProvider : GadgetProvider<IAmazonGadgetSetting>
        {
                private readonly AmazonBillingProvider billingProvider;
                private readonly AmazonNotificationProvider notificationProvider;

                /// <summary>
                /// Both sub-providers are built once, each given this provider. The billing
                /// provider subscribes to the SDK-available event in its own constructor, so
                /// listening starts when this object is created.
                /// </summary>
                public AmazonGadgetProvider(IAmazonGadgetSetting settings) : base(settings, GadgetType.Amazon)
                {
                        billingProvider = new AmazonBillingProvider(this);
                        notificationProvider = new AmazonNotificationProvider(this);
                }

                /// <summary>
                /// Returns the same instance on every call, so its stored products and responses
                /// persist across requests.
                /// </summary>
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
