/*
 * Adapts a native StoreKit transaction result to the common PurchasingResponse. It reads the
 * product identifier straight from that result and translates its state.
 */
using System.ComponentModel;
using Assets.Scripts.Common.Gadgets;
using Assets.Scripts.Common.Gadgets.Billing;
using Assets.Scripts.Common.Gadgets.Billing.Items;

namespace Assets.Extensions.Dravonex.IOSNative.GadgetProviders.Billing.Items
{
    public class IOSPurchasingResponse : PurchasingResponse
    {
        private readonly IOSStoreKitResponse response;

        public IOSPurchasingResponse(IOSStoreKitResponse response)
            : base(GadgetType.IOS)
        {
            this.response = response;
        }

        public override string ProductID
        {
            get { return response.productIdentifier; }
        }

        public override BillingPurchaseState PurchaseState
        {
            get
            {
                // Each native state maps to the common state of the same name, for example
                // Restored to BillingPurchaseState.Restored. Any value outside these four throws
                // InvalidEnumArgumentException naming the field, so an unknown state shows up when
                // the property is read instead of passing as a wrong state.
                switch (response.state)
                {
                    case InAppPurchaseState.Purchased:
                        return BillingPurchaseState.Purchased;
                    case InAppPurchaseState.Deferred:
                        return BillingPurchaseState.Deferred;
                    case InAppPurchaseState.Failed:
                        return BillingPurchaseState.Failed;
                    case InAppPurchaseState.Restored:
                        return BillingPurchaseState.Restored;
                    default:
                        throw new InvalidEnumArgumentException("response.state", (int) response.state,
                                                               typeof (InAppPurchaseState));
                }
            }
        }
    }
}
