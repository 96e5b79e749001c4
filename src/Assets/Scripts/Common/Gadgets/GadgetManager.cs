using System;
using System.Collections;
using System.Collections.Generic;
using Dravonex;
using Assets.Scripts.Common.Gadgets.Billing.Items;
using Assets.Scripts.Common.Gadgets.Billing.Requests;
using Assets.Scripts.Common.Gadgets.Notifications.Requests;
using Assets.Scripts.Common.Gadgets.Responses;
using Assets.Scripts.Common.PlatformConfigurations;
using UnityEngine;

namespace Assets.Scripts.Common.Gadgets
{
    public abstract class GadgetManager<T> : Singleton<T> where T : GadgetManager<T>
    {
        private IGadgetProvider _CurrentProvider;
        private readonly Dictionary<String, Product> _DefaultsProducts = new Dictionary<String, Product>();
        
        protected GadgetManager() { }


        protected override void Init(GameObject root)
        {
            var configuration = SettingsSingleton<PlatformSettings, PlatformSettings.PathSettings>.Instance.Configuration;
            var provider = configuration.Plugins[configuration.GadgetPluginIndex].CreateGadgetProvider();

            if (provider == null)
            {
                DebugController.Instance.LogError(
                    String.Format("configuration have not gadget provider [{0}, {1}]",
                        configuration.GetType().Name,
                        configuration.Plugins[configuration.GadgetPluginIndex].GetType().Name));
                return;
            }

            _CurrentProvider = provider;
            DebugController.Instance.Log("!!!!!!!!!!!!!!!SetPlatformProvider " + provider.GetType().Name + " [ " + provider.PlatformType + "] !!!!!!!!!!!!");
        }



        #region Provider Platform

        /// <summary>
        /// Get the current platform type
        /// </summary>
        /// <returns>
        /// Returns value of the platform type from the <see cref="GadgetType"/> enum.
        /// </returns>
        public virtual GadgetType CurrentPlatformType()
        {
            return _CurrentProvider != null ? _CurrentProvider.PlatformType : GadgetType.Undefined;
        }

        /// <summary>
        /// Get settings of the current platform type
        /// </summary>
        /// <returns>
        /// Returns value of the <see cref="IGadgetSettings"/> interface.
        /// </returns>
        public virtual IGadgetSettings CurrentSettings()
        {
            return _CurrentProvider != null ? _CurrentProvider.Settings : null;
        }

        #endregion

        #region Default Product

        /// <summary>
        /// Get the collection of the default of <see cref="Product"/> type
        /// </summary>
        /// <returns>
        /// Returns a collection of element from the <see cref="Product"/> type
        /// </returns>
        public virtual IEnumerable<Product> GetDefaultProducts()
        {
            return _DefaultsProducts.Values;
        }

        /// <summary>
        /// Get the default of <see cref="Product"/> type by its identificator
        /// </summary>
        /// <param name="productID">
        /// A <see cref="String"/> Identificator of the <see cref="Product"/> type
        /// </param>
        /// <returns>
        /// Returns instance of the <see cref="Product"/> type element which the identificator is equal <paramref name="productID"/> parameter 
        /// </returns>
        public virtual Product GetDefaultProduct(string productID)
        {
            return _DefaultsProducts.ContainsKey(productID) ? _DefaultsProducts[productID] : null;
        }

        /// <summary>
        /// Add the element of the <see cref="DravonexProduct"/> type 
        /// to collection of the default elements of the <see cref="Product"/>
        /// </summary>
        /// <param name="product">
        /// Instance of the <see cref="DravonexProduct"/> type
        /// </param>
        protected virtual void AddDefaultProduct(DravonexProduct product)
        {
            _DefaultsProducts[product.ID] = product;
            DebugController.Instance.Log("!!!!!!!!!!!!!!!AddDefaultProduct " + product.Title + " [ " + product.ID + "] !!!!!!!!!!!!");
        }
        

        #endregion

        #region Billing

        /// <summary>
        /// Get all available goods
        /// </summary>
        /// <param name="collback">
        /// <see cref="Action{T}"/> Delegate  which be call when request is completed
        /// its have a parameter of the <see cref="GadgetResponseWithItems{T}"/> type,
        /// which contains request status and the collection of the <see cref="Product"/> instances.
        /// </param>
        /// <returns>
        /// Returns instance of the <see cref="IEnumerator"/> interface for yield operations in coroutine.
        /// </returns>
        public virtual IEnumerator GetItems(Action<GadgetResponseWithItems<Product>> collback)
        {
            if (_CurrentProvider == null)
            {
                collback(new GadgetResponseWithItems<Product>(false, null));
                yield break;
            }

            using (var request = _CurrentProvider.BillingProvider.GetItems())
            {
                yield return SyncCode.Instance.ExecuteOperations(request);
                collback(new GadgetResponseWithItems<Product>(request.IsSuccess, request.Products));
            }
        }

        /// <summary>
        /// Buy goods
        /// </summary>
        /// <param name="product">
        /// Instance of the <see cref="Product"/> type with data of the buying goods
        /// </param>
        /// <param name="collback">
        /// <see cref="Action{T}"/> Delegate  which be call when request is completed
        /// its have a parameter of the <see cref="GadgetResponseWithItem{T}"/> type,
        /// which contains request status and instance of the <see cref="PurchasingResponse"/> type
        /// with data of the buying goods.
        /// </param>
        /// <returns>
        /// Returns instance of the <see cref="IEnumerator"/> interface for yield operations in coroutine.
        /// </returns>
        public virtual IEnumerator BuyItem(Product product, Action<GadgetResponseWithItem<PurchasingResponse>> collback)
        {
            if (_CurrentProvider == null || product == null || product.PlatformType != this.CurrentPlatformType())
            {
                collback(new GadgetResponseWithItem<PurchasingResponse>(false, null));
                yield break;
            }

            using (var request = _CurrentProvider.BillingProvider.BuyItem(product))
            {
                yield return SyncCode.Instance.ExecuteOperations(request);
                collback(new GadgetResponseWithItem<PurchasingResponse>(request.IsSuccess, request.Response));
            }
        }

        /// <summary>
        /// Restore purchases
        /// </summary>
        /// <param name="collback">
        /// <see cref="Action{T}"/> Delegate  which be call when request is completed
        /// its have a parameter of the <see cref="GadgetResponseWithItem{T}"/> type,
        /// which contains request status and collection
        /// of instances of the <see cref="PurchasingResponse"/> type
        /// with data of restored the purchases.
        /// </param>
        /// <returns>
        /// Returns instance of the <see cref="IEnumerator"/> interface for yield operations in coroutine.
        /// </returns>
        public virtual IEnumerator RestorePurchases(Action<GadgetResponseWithItem<List<PurchasingResponse>>> collback)
        {
            if (_CurrentProvider == null)
            {
                collback(new GadgetResponseWithItem<List<PurchasingResponse>>(false, null));
                yield break;
            }

            using (var request = _CurrentProvider.BillingProvider.RestorePurchases())
            {
                yield return SyncCode.Instance.ExecuteOperations(request);
                collback(new GadgetResponseWithItem<List<PurchasingResponse>>(request.IsSuccess, request.Responses));
            }
        }

        #endregion

        #region Notification
        /// <summary>
        /// Create notification
        /// </summary>
        /// <param name="title">
        /// Format of the notification is <see cref="String"/>
        /// </param>
        /// <param name="text">
        /// Format of the notification is <see cref="String"/>
        /// </param>
        /// <param name="time">
        /// The alert will be fired after the specified delay.
        /// </param>
        /// <param name="collback">
        /// <see cref="Action{T}"/> Delegate  which be call when request is completed
        /// its have a parameter of the <see cref="GadgetResponseWithItem{T}"/> type,
        /// which contains request status and unique identifier of the notification type
        /// that be using to remove notification.
        /// </param>
        /// <returns>
        /// Returns instance of the <see cref="IEnumerator"/> interface for yield operations in coroutine.
        /// </returns>
        public virtual IEnumerator CreateNotification(String title, String text, TimeSpan time, Action<GadgetResponseWithItem<String>> collback)
        {
            if (_CurrentProvider == null)
            {
                collback(new GadgetResponseWithItem<string>(false, null));
                yield break;
            }


            using (var request = _CurrentProvider.NotificationProvider.CreateNotification(title, text, time))
            {
                yield return SyncCode.Instance.ExecuteOperations(request);
                collback(new GadgetResponseWithItem<string>(request.IsSuccess, request.ID));
            }
        }

        /// <summary>
        /// Remove notification
        /// </summary>
        /// <param name="id">
        /// A unique identifier of the notification type.
        /// </param>
        /// <param name="collback">
        /// <see cref="Action{T}"/> Delegate  which call when request be completed
        /// its have a parameter of the <see cref="GadgetResponse"/> type,
        /// which contains request status
        /// </param>
        /// <returns>
        /// Returns instance of the <see cref="IEnumerator"/> interface for yield operations in coroutine.
        /// </returns>
        public virtual IEnumerator RemoveNotification(string id, Action<GadgetResponse> collback)
        {
            if (_CurrentProvider == null)
            {
                collback(new GadgetResponse(false));
                yield break;
            }


            using (var request = _CurrentProvider.NotificationProvider.RemoveNotification(id))
            {
                yield return SyncCode.Instance.ExecuteOperations(request);
                collback(new GadgetResponse(request.IsSuccess));
            }
        }

        #endregion
    }
}
