/*
 * An ad request the manager waits on until it is complete, then reads its success and disposes it.
 */
namespace Assets.Scripts.Common.Ads
{
    using System;

    using Dravonex;

    public interface IAdsRequest : ISyncOperation, IDisposable
    {
        bool IsSuccess { get; }
    }
}
