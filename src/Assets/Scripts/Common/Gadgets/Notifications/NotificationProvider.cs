/*
 * Abstract notification part of a platform. GadgetManager reaches it through
 * IGadgetProvider.NotificationProvider and runs each returned request as a coroutine operation, so
 * each method here only builds and returns a request object.
 */
using Assets.Scripts.Common.Gadgets.Notifications.Requests;
using System;

namespace Assets.Scripts.Common.Gadgets.Notifications
{
    public abstract class NotificationProvider<TGadgetProvider,TSettings> : GadgetSpecProvider<TGadgetProvider,TSettings>,IGadgetSpecProvider, INotificationProvider 
      where TGadgetProvider :GadgetProvider<TSettings>
      where TSettings : IGadgetSettings
    {
        /// <summary>
        /// Hands the owning GadgetProvider to GadgetSpecProvider, which keeps it for PlatformType
        /// and settings access.
        /// </summary>
        protected NotificationProvider(TGadgetProvider gadgetProvider) : base(gadgetProvider)
        {
        }

        /// <summary>
        /// <see cref="INotificationProvider.CreateNotification"/>
        /// </summary>
        public abstract IGadgetCreateNotificationRequest CreateNotification(string title, string text, TimeSpan time);

        /// <summary>
        /// <see cref="INotificationProvider.RemoveNotification"/>
        /// </summary>
        public abstract IGadgetRemoveNotificationRequest RemoveNotification(string id);        
    }
}
