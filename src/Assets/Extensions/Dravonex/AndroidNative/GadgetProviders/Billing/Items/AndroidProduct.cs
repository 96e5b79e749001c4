/*
 * Adapts a GoogleProductTemplate to the common Product type for GadgetType.Android. Every property
 * reads the wrapped template on each call: ID from SKU, plus Title, Description, Price and
 * CurrencyCode. Price stays the template's string, so no currency parsing happens here.
 */
using Assets.Scripts.Common.Gadgets.Billing.Items;
using Assets.Scripts.Common.Gadgets;
namespace Assets.Extensions.Dravonex.AndroidNative.GadgetProviders.Billing.Items
{
    public class AndroidProduct : Product
    {

        #region Private members

        /// <summary>
        /// Held for the object's lifetime; every property reads from it.
        /// </summary>
        private readonly GoogleProductTemplate template;
        #endregion

        #region Product overrides

        public AndroidProduct(GoogleProductTemplate template) : base(GadgetType.Android)
        {
            this.template = template;

        }

        public override string ID
        {
            get
            {
                return template.SKU;
            }
        }

        public override string Title
        {
            get
            {
                return template.title;
            }
        }

        public override string Description
        {
            get
            {
                return template.description;
            }
        }

        public override string Price
        {
            get
            {
                return template.price;
            }
        }

        public override string CurrencyCode
        {
            get
            {
                return template.priceCurrencyCode;
            }
        }
        #endregion
    }
}
