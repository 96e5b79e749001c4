/*
 * Request that lists the store's products, keyed by product id.
 */
using System.Collections.Generic;
using Assets.Scripts.Common.Gadgets.Billing.Items;

namespace Assets.Scripts.Common.Gadgets.Billing.Requests
{
    public interface IGadgetGetItemsRequest : IGadgetRequest
    {
        Dictionary<string, Product> Products { get; }
    }
}
