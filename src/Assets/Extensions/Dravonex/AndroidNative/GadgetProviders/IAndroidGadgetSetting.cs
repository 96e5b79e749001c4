/*
 * Android Native billing settings: the ids of the products the store offers.
 */
using System.Collections.Generic;
using Assets.Scripts.Common.Gadgets;

namespace Assets.Extensions.Dravonex.AndroidNative.GadgetProviders
{
    public interface IAndroidGadgetSetting : IGadgetSettings
    {
        List<string> ProductIDs { get; }
    }
}
