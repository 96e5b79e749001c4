/*
 * Abstract in-app product: each platform supplies the identity, text and price strings, and the
 * base records which platform the product came from.
 */
namespace Assets.Scripts.Common.Gadgets.Billing.Items
{
    public abstract class Product : GadgetItem
    {
        public abstract string ID { get; }
        public abstract string Title { get; }
        public abstract string Description { get; }
        public abstract string Price { get; }
        public abstract string CurrencyCode { get; }

        protected Product(GadgetType platformType) : base(platformType)
        {
        }

        /// <summary>
        /// Example output: "[coins_100:100 Coins] 0.99 USD".
        /// </summary>
        public override string ToString()
        {
            return string.Format("[{0}:{1}] {2} {3}", ID, Title, Price, CurrencyCode);
        }
    }
}
