/*
 * Gives the Amazon gadget provider its notification features by handing out request objects. Each
 * request does its work in its own constructor, so the returned object is already complete.
 */
using System;
using Assets.Extensions.Dravonex.Amazon.GadgetProviders.Notifications.Requests;
using Assets.Scripts.Common.Gadgets.Notifications;
using Assets.Scripts.Common.Gadgets.Notifications.Requests;

namespace Assets.Extensions.Dravonex.Amazon.GadgetProviders.Notifications
{
        public class AmazonNotificationProvider : NotificationProvider<AmazonGadgetProvider, IAmazonGadgetSetting>
        {
                public AmazonNotificationProvider(AmazonGadgetProvider provider) : base(provider)
                {
                }

                public override IGadgetCreateNotificationRequest CreateNotification(string title, string text, TimeSpan time)
                {
                        return new AmazonGadgetCreateNotificationRequest(title, text, time, this);
                }

                /// <summary>
                /// The ID must be one produced by a create request, because the remove request
                /// parses it as an integer.
                /// </summary>
                public override IGadgetRemoveNotificationRequest RemoveNotification(string id)
                {
                        return new AmazonGadgetRemoveNotificationRequest(id, this);
                }
        }
}
