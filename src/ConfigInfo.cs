/*
 * Describes one config file: its location, format key and the type it is read into.
 */
using System;
using System.IO;

public class ConfigInfo
{
    public bool IsSystem;
    public string Path;
    public string Format = ConfigManager.XmlFormat;
    public Type ObjectType;

    public string GetFullPath()
    {
        // System configs resolve under dataPath/Resources and others under persistentDataPath; the
        // system path "Configs/RefAtlases.xml" becomes dataPath/Resources/Configs/RefAtlases.xml.
        return System.IO.Path.Combine(IsSystem ? System.IO.Path.Combine(UnityEngine.Application.dataPath, "Resources") : UnityEngine.Application.persistentDataPath, Path);
    }
}
