/*
 * Loads the product catalog through the Amazon IAP SDK and caches it on the billing provider, so
 * later requests share it. The constructor fails at once when the SDK is unavailable and succeeds
 * at once when the provider already holds products. Only in the remaining case does it subscribe
 * to the manager's item-data events and request the IDs listed in the gadget settings. Products
 * always reads the provider's dictionary, so it stays null until a load has succeeded.
 */
using System.Collections.Generic;
using Assets.Extensions.Dravonex.Amazon.GadgetProviders.Billing.Items;
using Assets.Scripts.Common.Gadgets.Billing.Requests;
using Assets.Scripts.Common.Gadgets.Billing.Items;

namespace Assets.Extensions.Dravonex.Amazon.GadgetProviders.Billing.Requests
{
        public class AmazonGadgetGetItemsRequest : GadgetGetItemsRequest<AmazonBillingProvider, AmazonGadgetProvider, IAmazonGadgetSetting>
        {
                private readonly bool isSubscribed;

                public AmazonGadgetGetItemsRequest(AmazonBillingProvider provider) : base(provider)
                {
                        if(!Provider.IsSdkAbailable)
                        {
                                IsSuccess = false;
                                IsComplete = true;
                                return;
                        }

                        // Any non-null dictionary counts as loaded, even an empty one. A failed
                        // load leaves it null, so the next request tries again.
                        if (Provider.Products != null)
                        {
                                IsComplete = IsSuccess = true;
                                return;
                        }

                        AmazonIAPManager.itemDataRequestFinishedEvent += onItemDataRequestFinishedEvent;
                        AmazonIAPManager.itemDataRequestFailedEvent += onItemDataRequestFailedEvent;
                        isSubscribed = true;
                        AmazonIAP.initiateItemDataRequest(Provider.GadgetProvider.Settings.ProductIDs.ToArray());
                }

                public override Dictionary<string, Product> Products
                {
                        get { return Provider.Products; }
                }

                private void onItemDataRequestFailedEvent()
                {
                        IsSuccess = false;
                        IsComplete = true;
                }

                private void onItemDataRequestFinishedEvent(List<string> list, List<AmazonItem> amazonItems)
                {
                        // This replaces any earlier dictionary. Add throws on a repeated product
                        // ID, which stops the loop before completion is set.
                        Provider.Products = new Dictionary<string, Product>();
                        foreach (AmazonItem amazonItem in amazonItems)
                        {
                                AmazonProduct product = new AmazonProduct(amazonItem);
                                Provider.Products.Add(product.ID, product);
                        }
                        IsSuccess = true;
                        IsComplete = true;
                }

                public override void Dispose()
                {
                        base.Dispose();
                        // The handlers are only detached if the constructor reached the
                        // subscription step.
                        if (!isSubscribed)
                        {
                                return;
                        }
                        AmazonIAPManager.itemDataRequestFinishedEvent -= onItemDataRequestFinishedEvent;
                        AmazonIAPManager.itemDataRequestFailedEvent -= onItemDataRequestFailedEvent;
                }
        }
}
