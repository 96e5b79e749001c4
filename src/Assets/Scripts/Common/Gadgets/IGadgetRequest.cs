/*
 * A gadget request: whether it succeeded and on which platform it ran.
 */
using System;
using Dravonex;

namespace Assets.Scripts.Common.Gadgets
{
    public interface IGadgetRequest : ISyncOperation, IDisposable
    {
        bool IsSuccess { get; }
        GadgetType PlatformType { get; }
    }
}
