/*
 * A product of the Amazon store, read from the SDK's item. The price string carries its currency,
 * so CurrencyCode is empty.
 */
using Assets.Scripts.Common.Gadgets;
using Assets.Scripts.Common.Gadgets.Billing.Items;

namespace Assets.Extensions.Dravonex.Amazon.GadgetProviders.Billing.Items
{
        /// <summary>
        /// Each property is read from the stored SDK item when accessed.
        /// </summary>
        public class AmazonProduct : Product
        {
                private readonly AmazonItem item;

                /// <summary>
                /// The item is not checked, so a null item fails only when a property is read.
                /// </summary>
                public AmazonProduct(AmazonItem item) : base(GadgetType.Amazon)
                {
                        this.item = item;
                }

                public override string ID
                {
                        // The product's ID is the item's sku.
                        get { return item.sku; }
                }

                public override string Title
                {
                        get { return item.title; }
                }

                public override string Description
                {
                        get { return item.description; }
                }

                /// <summary>
                /// The SDK's price string is returned as it stands, with its currency already in
                /// it.
                /// </summary>
                public override string Price
                {
                        get { return item.price; }
                }

                /// <summary>
                /// Always empty, whatever the item holds.
                /// </summary>
                public override string CurrencyCode
                {
                        get { return string.Empty; }
                }
        }
}
