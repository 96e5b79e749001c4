/*
 * Base for cloud key-value stores. Subclasses implement the transport, while reserveKey and
 * updateValue keep a local cache of received values, one dictionary per type. Event fields start
 * as empty delegates so they can be invoked with no subscriber.
 */
using System;
using System.Collections.Generic;

public abstract class CloudStorage
{
    protected const string DefaultStringValue = "";
    /// <summary>
    /// float.MaxValue marks a reserved float key that has not received data.
    /// </summary>
    protected const float DefaultFloatValue = float.MaxValue;
    protected const byte[] DefaultBytesValue = null;

    protected Dictionary<string, string> stringValues;
    protected Dictionary<string, float> floatValues;
    protected Dictionary<string, byte[]> byteValues;

    public System.Action OnCloudDataReceivedAction = () => { };
    public System.Action OnCloundInitAction = () => { };
    public System.Action OnCloundDataChangedAction = () => { };


    public CloudStorage()
    {
        stringValues = new Dictionary<string, string>();
        floatValues = new Dictionary<string, float>();
        byteValues = new Dictionary<string, byte[]>();
    }

    public abstract void Init();

    public abstract CloudStatus GetStatus();

    public abstract void SetString(string key, string val);
    public abstract void SetFloat(string key, float val);
    public abstract void SetData(string key, byte[] val);

    public abstract void RequestDataForKey(string key, Type expectedType);

    protected void reserveKey(string key, Type type)
    {
        // Any other type reserves nothing; Add throws if the key is already reserved.
        if (type == typeof(string))
        {
            stringValues.Add(key, String.Empty);
        }
        else if (type == typeof(float))
        {
            floatValues.Add(key, DefaultFloatValue);
        }
        else if (type == typeof(byte[]))
        {
            byteValues.Add(key, null);
        }
    }

    protected void updateValue(string key, object value)
    {
        // Checks string, float and byte slots in that order; a wrong-typed value becomes null for
        // string or byte slots, and Convert.ToSingle throws when it cannot convert.
        if (stringValues.ContainsKey(key))
        {
            stringValues[key] = value as string;
        }
        else if (floatValues.ContainsKey(key))
        {
            floatValues[key] = Convert.ToSingle(value);
        }
        else if (byteValues.ContainsKey(key))
        {
            byteValues[key] = value as byte[];
        }
    }
}
