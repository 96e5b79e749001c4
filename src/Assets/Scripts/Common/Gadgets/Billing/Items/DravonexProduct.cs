/*
 * Concrete Product that returns the values it was constructed with. Nothing is validated or
 * parsed, so Price stays exactly the string it was given.
 */
namespace Assets.Scripts.Common.Gadgets.Billing.Items
{
    public class DravonexProduct : Product
    {
        private readonly string id;
        private readonly string title;
        private readonly string description;
        private readonly string price;
        private readonly string currencyCode;

        /// <summary>
        /// The platform type is always GadgetType.Undefined whatever the arguments, and the fields
        /// are readonly, so an instance never changes after construction.
        /// </summary>
        public DravonexProduct(string id, string title, string description, string price, string currencyCode) : base(GadgetType.Undefined)
        {
            this.id = id;
            this.title = title;
            this.description = description;
            this.price = price;
            this.currencyCode = currencyCode;
        }

        public override string ID
        {
            get { return id; }
        }

        public override string Title
        {
            get { return title; }
        }

        public override string Description
        {
            get { return description; }
        }

        public override string Price
        {
            get { return price; }
        }

        public override string CurrencyCode
        {
            get { return currencyCode; }
        }
    }
}
