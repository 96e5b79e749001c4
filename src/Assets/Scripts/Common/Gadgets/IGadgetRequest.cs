/*
 * A gadget request: whether it succeeded.
 */
using System;
using Dravonex;

namespace Assets.Scripts.Common.Gadgets
{
    public interface IGadgetRequest : ISyncOperation, IDisposable
    {
        bool IsSuccess { get; }
    }
}
