/*
 * Starts one purchase through the Amazon IAP SDK and turns the SDK's success or failure event into
 * this request's result. If the SDK is unavailable or no product is given, the constructor ends
 * the request as failed without calling the SDK. Otherwise it attaches both handlers to the
 * manager's static events before it starts the purchase, so a result raised right away is still
 * caught. Dispose detaches them again.
 */
using Assets.Extensions.Dravonex.Amazon.GadgetProviders.Billing.Items;
using Assets.Scripts.Common.Gadgets.Billing;
using Assets.Scripts.Common.Gadgets.Billing.Requests;
using Assets.Scripts.Common.Gadgets.Billing.Items;

namespace Assets.Extensions.Dravonex.Amazon.GadgetProviders.Billing.Requests
{
        public class AmazonGadgetBuyItemsRequest : GadgetBuyItemsRequest<AmazonBillingProvider, AmazonGadgetProvider, IAmazonGadgetSetting>
        {
                private AmazonPurchasingResponse response;
                /// <summary>
                /// True only when the constructor attached the handlers, so Dispose never detaches
                /// handlers that were never added.
                /// </summary>
                private readonly bool isSubscribed;

                public AmazonGadgetBuyItemsRequest(Product product, AmazonBillingProvider provider) : base(provider)
                {
                        if(!Provider.IsSdkAbailable || product == null)
                        {
                                IsSuccess = false;
                                IsComplete = true;
                                return;
                        }

                        AmazonIAPManager.purchaseFailedEvent += onPurchaseFailedEvent;
                        AmazonIAPManager.purchaseSuccessfulEvent += onPurchaseSuccessfulEvent;
                        isSubscribed = true;
                        AmazonIAP.initiatePurchaseRequest(product.ID);
                }

                public override PurchasingResponse Response
                {
                        get { return response; }
                }

                private void onPurchaseSuccessfulEvent(AmazonReceipt amazonReceipt)
                {
                        response = new AmazonPurchasingResponse(amazonReceipt, BillingPurchaseState.Purchased);
                        // A successful purchase is also appended to the provider's shared response
                        // list, which restore requests return.
                        Provider.Responses.Add(response);
                        IsComplete = IsSuccess = true;
                }

                private void onPurchaseFailedEvent(string s)
                {
                        // A failure carries no receipt, and the SDK's message string is not kept.
                        response = new AmazonPurchasingResponse(null, BillingPurchaseState.Failed);
                        IsSuccess = false;
                        IsComplete = true;
                }

                public override void Dispose()
                {
                        base.Dispose();
                        if (!isSubscribed)
                        {
                                return;
                        }
                        AmazonIAPManager.purchaseFailedEvent -= onPurchaseFailedEvent;
                        AmazonIAPManager.purchaseSuccessfulEvent -= onPurchaseSuccessfulEvent;
                }
        }
}
