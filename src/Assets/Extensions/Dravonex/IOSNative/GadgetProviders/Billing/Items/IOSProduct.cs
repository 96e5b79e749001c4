/*
 * Wraps a native store product template as the common Product type, tagged as an iOS gadget
 * product. Each property reads the matching template field on every access, so nothing is copied,
 * and a null template only fails when a property is first read.
 */
using Assets.Scripts.Common.Gadgets;
using Assets.Scripts.Common.Gadgets.Billing.Items;

namespace Assets.Extensions.Dravonex.IOSNative.GadgetProviders.Billing.Items
{
    public class IOSProduct : Product
    {
        private readonly IOSProductTemplate template;

        public IOSProduct(IOSProductTemplate template)
            : base(GadgetType.IOS)
        {
            this.template = template;
        }

        public override string ID
        {
            get { return template.id; }
        }

        public override string Title
        {
            get { return template.title; }
        }

        public override string Description
        {
            get { return template.description; }
        }

        public override string Price
        {
            get { return template.price; }
        }

        public override string CurrencyCode
        {
            get { return template.currencyCode; }
        }
    }
}
