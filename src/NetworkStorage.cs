/*
 * CloudStorage that only tracks status: Uninitialized at construction and Initialized after Init;
 * writes and requests have no effect and nothing fires the events.
 */
using System;

public class NetworkStorage : CloudStorage
{
    private CloudStatus status;

    public NetworkStorage()
    {
        status = CloudStatus.Uninitialized;
    }

    public override void Init()
    {
        status = CloudStatus.Initialized;
    }

    public override CloudStatus GetStatus()
    {
        return status;
    }

    public override void SetString(string key, string val)
    {

    }

    public override void SetFloat(string key, float val)
    {

    }

    public override void SetData(string key, byte[] val)
    {
    }

    public override void RequestDataForKey(string key, Type expectedType)
    {

    }
}
