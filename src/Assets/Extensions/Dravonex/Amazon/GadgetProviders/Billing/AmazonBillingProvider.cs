/*
 * Amazon billing. The SDK reports once that it is available; the products are kept after the first
 * listing, and the purchases of this session are what a restore returns.
 */
using System.Collections.Generic;
using Assets.Extensions.Dravonex.Amazon.GadgetProviders.Billing.Requests;
using Assets.Scripts.Common.Gadgets.Billing;
using Assets.Scripts.Common.Gadgets.Billing.Items;
using Assets.Scripts.Common.Gadgets.Billing.Requests;

namespace Assets.Extensions.Dravonex.Amazon.GadgetProviders.Billing
{
        public class AmazonBillingProvider : BillingProvider<AmazonGadgetProvider, IAmazonGadgetSetting>
        {
                /// <summary>
                /// Created once and never replaced; Responses hands out this same list, so requests
                /// add to and read one shared collection.
                /// </summary>
                private readonly List<PurchasingResponse> responses = new List<PurchasingResponse>();
                /// <summary>
                /// Null until something assigns Products; this class never sets it itself.
                /// </summary>
                private Dictionary<string, Product> products;
                /// <summary>
                /// Only ever goes from false to true; nothing here resets it.
                /// </summary>
                private bool isSdkAbailable;

                public AmazonBillingProvider(AmazonGadgetProvider provider) : base(provider)
                {
                        // Because the handler is attached at construction, an SDK-available event
                        // raised before this provider exists is not seen.
                        AmazonIAPManager.onSdkAvailableEvent += onSdkAvailableEvent;
                }

                /// <summary>
                /// Each call creates a new request that receives this provider, through which it
                /// reaches the shared flag, products and responses.
                /// </summary>
                public override IGadgetGetItemsRequest GetItems()
                {
                        return new AmazonGadgetGetItemsRequest(this);
                }

                public override IGadgetBuyItemsRequest BuyItem(Product product)
                {
                        return new AmazonGadgetBuyItemsRequest(product, this);
                }

                public override IGadgetRestorePurchasesRequest RestorePurchases()
                {
                        return new AmazonGadgetRestorePurchasesRequest(this);
                }

                /// <summary>
                /// The test-mode argument is ignored; any raise of the event marks the SDK
                /// available.
                /// </summary>
                private void onSdkAvailableEvent(bool isTestMode)
                {
                        isSdkAbailable = true;
                }

                public bool IsSdkAbailable
                {
                        get { return isSdkAbailable; }
                }

                public Dictionary<string, Product> Products
                {
                        get { return products; }
                        set { products = value; }
                }

                public List<PurchasingResponse> Responses
                {
                        get { return responses; }
                }
        }
}
