/*
 * iOS Native billing settings: the Apple app id and the ids of the products the store offers.
 */
using System.Collections.Generic;
using Assets.Scripts.Common.Gadgets;

namespace Assets.Extensions.Dravonex.IOSNative.GadgetProviders
{
    public interface IIOSGadgetSetting : IGadgetSettings
    {
        string AppID { get; }
        List<string> ProductIDs { get; }
    }
}
