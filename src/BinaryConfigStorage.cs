/*
 * IConfigStorage for the binary format: saving discards the data and loading always returns null.
 */
using UnityEngine;

public class BinaryConfigStorage : IConfigStorage
{
    public void SaveConfig(ConfigInfo configInfo, object data)
    {
    }

    public object LoadConfig(ConfigInfo configInfo)
    {
        return null;
    }
}
