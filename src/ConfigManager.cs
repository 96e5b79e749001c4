/*
 * Static entry point for reading and writing config files. ConfigPaths maps each ConfigType to its
 * ConfigInfo, and ConfigStorages maps a format name to the IConfigStorage that handles it. Loads
 * and saves look up the info, pick the storage by its Format and pass the info on. A ConfigType
 * with no entry is logged as a warning and yields nothing.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class ConfigManager
{
    #region Constants

    public const string XmlFormat = "xml";
    public const string BinaryFormat = "binary";

    /// <summary>
    /// The four Configs/ entries are bundled system configs in XML, so Save ignores them.
    /// </summary>
    private static readonly Dictionary<ConfigType, ConfigInfo> ConfigPaths = new Dictionary<ConfigType, ConfigInfo>
    {
        { ConfigType.DravonexAtlases, new ConfigInfo() {IsSystem = true, Path = "Configs/DravonexAtlases.xml", ObjectType = typeof(XmlSerializableDictionary<string, AtlasManager.DravonexAtlasInfo>)} },
        { ConfigType.RefAtlases, new ConfigInfo() {IsSystem = true, Path = "Configs/RefAtlases.xml", ObjectType = typeof(List<string>)} },
        { ConfigType.Dialogs, new ConfigInfo() {IsSystem = true, Path = "Configs/DialogPaths.xml", ObjectType = typeof(List<string>)} },
        { ConfigType.EffectPaths, new ConfigInfo() {IsSystem = true, Path = "Configs/EffectsPath.xml", ObjectType = typeof(XmlSerializableDictionary<string, string>)} },
        { ConfigType.SettingsProfiles, new ConfigInfo() {Path = "Profiles.xml", ObjectType = typeof(XmlSerializableDictionary<System.Guid, SettingsProfile>)} }
    };

    private static readonly Dictionary<string, IConfigStorage> ConfigStorages = new Dictionary<string, IConfigStorage>
    {
        { XmlFormat, new XmlConfigStorage() },
        { BinaryFormat, new BinaryConfigStorage() },
    };
    #endregion

    #region Public methods

    public static void SaveConfig(ConfigType configType, object newConfig)
    {
        ConfigInfo config;
        if (ConfigPaths.TryGetValue(configType, out config) == false)
        {
            // something is wrong
            Singleton<DebugController>.Instance.LogWarning("There is no config path for " + configType);
            return;
        }

        Save(config, newConfig);
    }

    public static void Save(ConfigInfo configInfo, object newConfig)
    {
        // Only configs under persistentDataPath reach a storage; an unknown format is skipped
        // without a warning.
        if (configInfo.IsSystem == false)
        {
            // config in bundle is readonly
            if (ConfigStorages.ContainsKey(configInfo.Format) == true)
            {
                ConfigStorages[configInfo.Format].SaveConfig(configInfo, newConfig);
            }
        }
    }

    public static T LoadConfig<T>(ConfigType configType)
        where T : class
    {
        // A loaded object that is not a T comes back as null.
        return LoadConfig(configType) as T;
    }

    public static object LoadConfig(ConfigType configType)
    {
        ConfigInfo config;
        if (ConfigPaths.TryGetValue(configType, out config) == false)
        {
            // something is wrong
            Singleton<DebugController>.Instance.LogWarning("There is no config path for " + configType);
            return null;
        }
        // Logged as a warning on every load.
        Singleton<DebugController>.Instance.LogWarning("Loading " + configType + " config file");
        return Load(config);
    }

    public static object Load(ConfigInfo configInfo)
    {
        if (ConfigStorages.ContainsKey(configInfo.Format) == true)
        {
            // System configs go to the storage with no file check; other configs must exist on
            // disk first.
            if (isFileExists(configInfo.GetFullPath()) == true || configInfo.IsSystem == true)
            {
                return ConfigStorages[configInfo.Format].LoadConfig(configInfo);
            }
        }

        // Reached both for an unknown format and for a missing non-system file, so the message
        // covers either case.
        Singleton<DebugController>.Instance.LogWarning(">>>>>>>>>>>>>>>>>>>>>>>>>No ConfigStorage for " + configInfo.Format + "!");

        return null;
    }
    #endregion

    #region Private methods

    #region File + IO methods

    private static bool isFileExists(string filePath)
    {
        FileInfo fileInfo = new FileInfo(filePath);
        // FileInfo.Exists is also false for a directory or an unreadable path, not only for a
        // missing file.
        return fileInfo.Exists;

    }

    #endregion

    #endregion
}
