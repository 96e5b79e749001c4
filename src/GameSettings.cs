/*
 * A lazily created singleton that holds per-account settings profiles keyed by a Guid account ID.
 * On first access it loads the profile dictionary through ConfigManager when Profiles.xml exists
 * in the persistent data path, and otherwise starts with an empty one; OnQuit writes the
 * dictionary back. The current account ID is read on demand from a cookie file and written there
 * when it changes, and setting it makes sure a profile exists. Most profile properties index
 * profiles[AccountID] directly, while the audio and language getters fall back to defaults when
 * the account has no profile and their setters create one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Dravonex;
using UnityEngine;

/// <summary>
/// Special class to obtain setting variable
/// To obtain one call: GameSettings instance = GameSettings.Instance
/// </summary>
public class GameSettings
{
    public enum Language
    {
        Eng = 0,
        Rus = 1
    }

    private GameSettings() { }
    
    private Dictionary<Guid, SettingsProfile> profiles;
    private Guid accountID;
    private string deviceID;
    private static GameSettings instance = null; 
    /// <summary>
    /// This starts as Rus, so UserLanguage falls back to Rus rather than the system language unless
    /// DefaultLanguage is set to null.
    /// </summary>
    private Language? defaultLanguage = Language.Rus;

    /// <summary>
    /// Only Russian maps to Rus; English and every other system language map to Eng.
    /// </summary>
    public static Language GetDravonexLanguage(UnityEngine.SystemLanguage systemLanguage)
    {
        switch (systemLanguage)
        {
            case UnityEngine.SystemLanguage.Russian:
				return Language.Rus;
            case UnityEngine.SystemLanguage.English:
                return Language.Eng;
            default:
                return Language.Eng;
        }
    }
	
    public static GameSettings Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameSettings();
                instance._Initialize();
            }
            return instance;
        }
    }

    public static void OnQuit()
    {
        // The save goes through Instance, so calling OnQuit before any other access first creates
        // and loads the settings and then writes them back.
        ConfigManager.SaveConfig(ConfigType.SettingsProfiles, Instance.profiles);
    }

    #region initialization
    void _Initialize()
    {
        accountID = Guid.Empty;
        deviceID = string.Empty;

        string profilesFile = Application.persistentDataPath + "/Profiles.xml";

        if (!File.Exists(profilesFile))
        {
            profiles = new XmlSerializableDictionary<Guid, SettingsProfile>();
        }
        else
        {
            // A null result from ConfigManager also falls back to an empty dictionary.
            profiles = ConfigManager.LoadConfig<Dictionary<Guid, SettingsProfile>>(ConfigType.SettingsProfiles);
            if (profiles == null)
            {
                profiles = new XmlSerializableDictionary<Guid, SettingsProfile>();
            }

        }
    }
    #endregion

	#region General
    public Guid AccountID
    {
        get
        {
            // Guid.Empty serves as the unset marker, so the cookie is read again on each access
            // until it yields another Guid.
            if (accountID.Equals(Guid.Empty))
            {
                accountID = _GetCookie();
            }
            return accountID;
        }
        set
        {
            // Only a changed ID is written to the cookie file, and if the write throws, the
            // exception is logged but the new ID stays in memory.
            if (value != accountID)
            {
                try
                {
                    accountID = value;
                    
                    using (StreamWriter writer = new StreamWriter(File.OpenWrite(Application.persistentDataPath + "/cookie")))
                    {
                        writer.Write(accountID.ToString());
                        writer.Close();
                    }
                }
                catch(Exception ex)
                {
                    DebugController.Instance.Log("Exception is " + ex.ToString());
                    DebugController.Instance.Log("Exception is " + ex.ToString());
                }
            }

            if (profiles == null)
            {
                profiles = new XmlSerializableDictionary<Guid, SettingsProfile>();
            }

            // Whether or not the ID changed, the setter makes sure a profile exists for it, so the
            // plain profile properties can index it afterwards.
            if (!profiles.ContainsKey(accountID))
            {
                profiles.Add(accountID, new SettingsProfile());
            }
        }
    }

    private Guid _GetCookie()
    {
        if (File.Exists(Application.persistentDataPath + "/cookie"))
        {
            try
            {
                string guid = File.ReadAllText(Application.persistentDataPath + "/cookie");
                // A cookie that cannot be read or parsed as a Guid yields Guid.Empty, as does a
                // missing file.
                return new Guid(guid);
            }
            catch
            {
                return Guid.Empty;
            }
        }

        return Guid.Empty;
    }

    public string DeviceID
    {
        get
        {
            // deviceID is set to string.Empty during initialization, so the first read fetches
            // SystemInfo.deviceUniqueIdentifier and caches it.
            if (deviceID == string.Empty)
            {
                deviceID = SystemInfo.deviceUniqueIdentifier;
            }
            return deviceID;
        }
    }

    public string FacebookID
    {
        get
        {
            // These accessors index profiles[AccountID] directly and need a profile for the
            // current account, which the AccountID setter or the audio and language setters
            // create; without one, the Dictionary indexer throws KeyNotFoundException.
            return profiles[AccountID].FacebookID;
        }
        set
        {
            profiles[AccountID].FacebookID = value;
        }
    }

    public string FacebookToken
    {
        get
        {
            return profiles[AccountID].FacebookToken;
        }
        set
        {
            profiles[AccountID].FacebookToken = value;
        }
    }

    public string VkID
    {
        get
        {
            return profiles[AccountID].VkID;
        }
        set
        {
            profiles[AccountID].VkID = value;
        }
    }

    public string VkToken
    {
        get
        {
            return profiles[AccountID].VkToken;
        }
        set
        {
            profiles[AccountID].VkToken = value;
        }
    }

    public string Email
    {
        get { return profiles[AccountID].Email; }
        set { profiles[AccountID].Email = value; }
    }

    public string Password
    {
        get { return profiles[AccountID].Password; }
        set { profiles[AccountID].Password = value; }        
    }

    public float BattleSpeed
    {
        get
        {
            return profiles[AccountID].BattleSpeed;
        }
        set
        {
            profiles[AccountID].BattleSpeed = value;
        }
    }
    
    public bool ShowFlagsInCity
    {
        get
        {
            return profiles[AccountID].ShowFlagsInCity;
        }
        set
        {
            profiles[AccountID].ShowFlagsInCity = value;
        }
    }
    #endregion

    #region audio settings
    public float SoundVolume
    {
        get
        {
            // The getter creates an empty dictionary when profiles is null and returns 1 when the
            // account has no profile, without adding a profile.
            if (profiles == null)
            {
                profiles = new XmlSerializableDictionary<Guid, SettingsProfile>();
            }
            if (profiles.ContainsKey(AccountID))
            {
                return profiles[AccountID].SoundVolume;
            }

            return 1f;
        }
        set 
        {
            // The setter adds a profile on the first write, so later reads return the stored value
            // instead of 1.
            if (!profiles.ContainsKey(AccountID))
            {
                profiles.Add(AccountID, new SettingsProfile());
            }
            profiles[AccountID].SoundVolume = value; 
        }
    }
        

    public float MusicVolume
    {
        get
        {
            if (profiles == null)
            {
                profiles = new XmlSerializableDictionary<Guid, SettingsProfile>();
            }
            if (profiles.ContainsKey(AccountID))
            {
                return profiles[AccountID].MusicVolume;
            }

            return 1f;
        }
        set 
        {
            if (!profiles.ContainsKey(AccountID))
            {
                profiles.Add(AccountID, new SettingsProfile());
            }
            profiles[AccountID].MusicVolume = value; 
        }
    }
    #endregion

    #region language and text settings

    /// <summary>
    /// Язык игры
    /// </summary>
    public Language UserLanguage
    {
        get
        {
            if (profiles == null)
            {
                profiles = new XmlSerializableDictionary<Guid, SettingsProfile>();
            }

            if (profiles.ContainsKey(AccountID))
            {
                return profiles[AccountID].Language;
            }

            // Without a profile, DefaultLanguage is used when set, and only a null DefaultLanguage
            // falls through to the system-language mapping; for example, SystemLanguage.German
            // gives Eng.
            return DefaultLanguage != null ? DefaultLanguage.Value : GameSettings.GetDravonexLanguage(Application.systemLanguage);
        }
        set
        {
            if (!profiles.ContainsKey(AccountID))
            {
                profiles.Add(AccountID, new SettingsProfile());
            }
            profiles[AccountID].Language = value;
        }
    }

    public Language? DefaultLanguage
    {
        get
        {
            return defaultLanguage;
        }
        set
        {
            defaultLanguage = value;
        }
    }
    #endregion
}
