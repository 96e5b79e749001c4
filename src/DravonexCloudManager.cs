/*
 * Singleton that owns the cloud store and saves or loads player data through it. Init takes
 * storage from DravonexCloudProvider, subscribes to its events and registers which keys may be
 * loaded with what type. It then asks the connection status provider to report back through
 * InitStorage. Storage starts only when connected, and once its init action fires the "UserData"
 * bytes are requested. Saves and loads do nothing until the storage reports Initialized.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class DravonexCloudManager : Singleton<DravonexCloudManager>
{
    private const string StandardUserDataKey = "UserData";

    private DravonexCloudProvider cloudProvider;
    private CloudStorage storage;
    private Dictionary<string, Type> cloudDataDescription;

    protected override void Init(GameObject root)
    {
        cloudProvider = new DravonexCloudProvider();
        storage = cloudProvider.Storage;

        storage.OnCloundInitAction += onCloundInitAction;
        storage.OnCloudDataReceivedAction += onCloudDataReceivedAction;
        storage.OnCloundDataChangedAction += onCloundDataChangedAction;

        initCloudDataKeys();

        // The Callback names InitStorage on this object, so storage starts only after the
        // connection status has been refreshed.
        InternetConnectionStatusProvider.Instance.UpdateStatus(new Callback(gameObject, "InitStorage"));
    }

    void OnDestroy()
    {
        storage.OnCloundInitAction -= onCloundInitAction;
        storage.OnCloudDataReceivedAction -= onCloudDataReceivedAction;
        storage.OnCloundDataChangedAction -= onCloundDataChangedAction;
    }

    protected virtual void onCloudDataReceivedAction()
    {

    }

    protected virtual void onCloundInitAction()
    {
        LoadData(StandardUserDataKey);
    }

    protected virtual void onCloundDataChangedAction()
    {
        
    }

    protected virtual void initCloudDataKeys()
    {
        cloudDataDescription = new Dictionary<string, Type>();
        // Only keys listed here can be loaded; LoadData ignores any other key.
        cloudDataDescription.Add(StandardUserDataKey, typeof(byte[]));
    }

    protected virtual void InitStorage()
    {
        if (InternetConnectionStatusProvider.Instance.Status == ConnectionStatus.Connected)
        {
            storage.Init();
        }
    }
    
    public virtual bool IsStorageActive()
    {
        return storage.GetStatus() == CloudStatus.Initialized;
    }

    public virtual void SaveData(byte[] data, string key = StandardUserDataKey)
    {
        if (storage.GetStatus() == CloudStatus.Initialized)
        {
            storage.SetData(key, data);
        }
    }

    public virtual void LoadData(string key = StandardUserDataKey)
    {
        if (storage.GetStatus() == CloudStatus.Initialized && cloudDataDescription.ContainsKey(key))
        {
            storage.RequestDataForKey(key, cloudDataDescription[key]);
        }
    }
}
