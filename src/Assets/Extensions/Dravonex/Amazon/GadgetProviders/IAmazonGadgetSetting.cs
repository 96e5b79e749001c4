/*
 * Amazon billing settings: the app id and the ids of the products the store offers.
 */
using System.Collections.Generic;
using Assets.Scripts.Common.Gadgets;

namespace Assets.Extensions.Dravonex.Amazon.GadgetProviders
{
        public interface IAmazonGadgetSetting : IGadgetSettings
        {
                string AppID { get; }
                List<string> ProductIDs { get; }
        }
}
