/*
 * Gadget settings with three dictionaries keyed by product type: a product ID, a callback that
 * receives the purchasing response, and a validator delegate that takes no arguments and returns a
 * bool.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Common.Gadgets;
using Assets.Scripts.Common.Gadgets.Billing.Items;
using Assets.Scripts.CommonImpl.Gadgets.Billing;

namespace Assets.Scripts.CommonImpl.Gadgets
{
    public delegate bool BuyingValidator();

    public interface ICreepGadgetSettings : IGadgetSettings
    {
        Dictionary<ProductType, string> ProductIDs { get; }
        Dictionary<ProductType, Action<PurchasingResponse>> ActionsOnBuying { get; }
        Dictionary<ProductType, BuyingValidator> BuyingValidators { get; }
    }
}
