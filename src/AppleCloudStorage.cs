/*
 * CloudStorage backed by iCloudManager. Init starts that manager unless already initialized and
 * subscribes to its init, data and change events. The init callback sets status to Initialized or
 * InitializedWithError from the result. RequestDataForKey reserves a typed slot for the key and asks the
 * manager for it, and the received value is written back into that slot. Setters pass straight to
 * the manager.
 */
using System;

public class AppleCloudStorage : CloudStorage
{
    private CloudStatus status;

    public AppleCloudStorage()
    {
        status = CloudStatus.Uninitialized;
    }

    public override void Init()
    {
        // status leaves Uninitialized only through onCloundInit, so init runs again after an
        // InitializedWithError.
        if (status != CloudStatus.Initialized)
        {
            ISN_Singleton<iCloudManager>.instance.init();
        }

        ISN_Singleton<iCloudManager>.instance.OnCloundInitAction += onCloundInit;
        ISN_Singleton<iCloudManager>.instance.OnCloudDataReceivedAction += onCloudDataReceived;
        ISN_Singleton<iCloudManager>.instance.OnCloundDataChangedAction += onCloundDataChanged;
    }

    public override CloudStatus GetStatus()
    {
        return status;
    }

    public override void SetString(string key, string val)
    {
        ISN_Singleton<iCloudManager>.instance.setString(key, val);
    }

    public override void SetFloat(string key, float val)
    {
        ISN_Singleton<iCloudManager>.instance.setFloat(key, val);
    }

    public override void SetData(string key, byte[] val)
    {
        ISN_Singleton<iCloudManager>.instance.setData(key, val);
    }

    public override void RequestDataForKey(string key, Type expectedType)
    {
        // Reserving uses Dictionary.Add, so requesting the same key twice throws.
        reserveKey(key, expectedType);
        ISN_Singleton<iCloudManager>.instance.requestDataForKey(key);
    }

    private void OnDestroy()
    {
        ISN_Singleton<iCloudManager>.instance.OnCloundInitAction -= onCloundInit;
        ISN_Singleton<iCloudManager>.instance.OnCloudDataReceivedAction -= onCloudDataReceived;
        ISN_Singleton<iCloudManager>.instance.OnCloundDataChangedAction -= onCloundDataChanged;
    }

    private void onCloundDataChanged()
    {
        Singleton<DebugController>.Instance.Log("AppleCloudStorage.onCloundDataChanged()");
    }

    private void onCloudDataReceived(iCloudData data)
    {
        Singleton<DebugController>.Instance.Log("AppleCloudStorage.onCloudDataReceived()");
        if (data.IsEmpty ==  false)
        {
            // updateValue writes into whichever typed slot reserveKey made for data.key and ignores
            // keys never requested.
            updateValue(data.key, stringValues.ContainsKey(data.key) ? data.stringValue
                : byteValues.ContainsKey(data.key) ? (object)data.bytesValue : data.floatValue);
        }
        else
        {
            Singleton<DebugController>.Instance.Log("AppleCloudStorage.onCloudDataReceived() : IsEmpty == true");
        }
    }

    private void onCloundInit(ISN_Result result)
    {
        Singleton<DebugController>.Instance.Log("AppleCloudStorage.onCloundInit()");
        status = result.IsSucceeded ? CloudStatus.Initialized : CloudStatus.InitializedWithError;
    }
}
