/*
 * Reports restored purchases without any SDK call: it fails when the SDK is unavailable and
 * otherwise succeeds at once. Responses is the provider's shared list, which holds the purchases
 * appended by successful buy requests on this provider.
 */
using System.Collections.Generic;
using Assets.Scripts.Common.Gadgets.Billing.Requests;
using Assets.Scripts.Common.Gadgets.Billing.Items;

namespace Assets.Extensions.Dravonex.Amazon.GadgetProviders.Billing.Requests
{
        public class AmazonGadgetRestorePurchasesRequest : GadgetRestorePurchasesRequest<AmazonBillingProvider, AmazonGadgetProvider, IAmazonGadgetSetting>
        {
                public AmazonGadgetRestorePurchasesRequest(AmazonBillingProvider provider) : base(provider)
                {
                        if(!Provider.IsSdkAbailable)
                        {
                                IsSuccess = false;
                                IsComplete = true;
                                return;
                        }
                        IsComplete = IsSuccess = true;
                }

                public override List<PurchasingResponse> Responses
                {
                        // Returns the live list rather than a copy, so later purchases show up in
                        // it.
                        get { return Provider.Responses; }
                }
        }
}
