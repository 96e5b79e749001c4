/*
 * Loads per-language text tables from Resources and looks strings up by table name and integer
 * key. Instance creates the component on a new GameObject and registers an empty table for each
 * LocalizationFiles name. LoadAll must then fill the tables, and must be called again after the
 * user language changes, because the language is read only when paths are built.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;

public class TextManager : MonoBehaviour
{
    private static TextManager instance;
    
    private const string commentMark = "--";
    private const string pathTemplate = "Localizations/{0}/{1}";
    /// <summary>
    /// Maps each table name to its key-to-text map; only names added in Initialize can be loaded or
    /// read.
    /// </summary>
    private Dictionary<string, Dictionary<int, string>> localization;

    private TextManager() {}

    public static TextManager Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject go = new GameObject("Default TextManager");
                instance = (TextManager)go.AddComponent(typeof (TextManager));
                instance.Initialize();
            }
            return instance;
        }
    }

    private string GetFilePath(string fileName)
    {
        // For example, file "common" with a language that prints as English gives
        // Localizations/english/common, which Resources.Load resolves without a file extension.
        return string.Format(pathTemplate, GameSettings.Instance.UserLanguage.ToString().ToLower(), fileName);
    }

    private void Initialize()
    {
        localization = new Dictionary<string, Dictionary<int, string>>
        {
            {LocalizationFiles.COMMON,                  new Dictionary<int, string>()},
            {LocalizationFiles.ACCEPT_POPUP,            new Dictionary<int, string>()},
            {LocalizationFiles.UPGRADES_NAMES,          new Dictionary<int, string>()},
            {LocalizationFiles.UPGRADES_DESCRIPTIONS,   new Dictionary<int, string>()},
            {LocalizationFiles.LOCATIONS_NAMES,         new Dictionary<int, string>()},
            {LocalizationFiles.LOCATIONS_DESCRIPTIONS,  new Dictionary<int, string>()},
            {LocalizationFiles.UNITS_NAMES,             new Dictionary<int, string>()},
            {LocalizationFiles.UNITS_DESCRIPTIONS,      new Dictionary<int, string>()},
            {LocalizationFiles.UNITS_TYPES,             new Dictionary<int, string>()},
            {LocalizationFiles.ABILITIES_NAMES,         new Dictionary<int, string>()},
            {LocalizationFiles.ABILITIES_DESCRIPTIONS,  new Dictionary<int, string>()},
            {LocalizationFiles.ACHIEVEMENTS_NAMES,      new Dictionary<int, string>()},
            {LocalizationFiles.ACHIEVEMENTS_DESCRIPTIONS,  new Dictionary<int, string>()},
            {LocalizationFiles.STATS_NAMES,             new Dictionary<int, string>()},
            {LocalizationFiles.STATS_DESCRIPTIONS,      new Dictionary<int, string>()},
            {LocalizationFiles.ITEMS_NAMES,             new Dictionary<int, string>()},
            {LocalizationFiles.ITEMS_DESCRIPTIONS,      new Dictionary<int, string>()},
            {LocalizationFiles.RANK_NAMES,              new Dictionary<int, string>()},
            {LocalizationFiles.RANK_CRITERION_DESCRIPTIONS,    new Dictionary<int, string>()},
            {LocalizationFiles.NOTIFICATIONS,                   new Dictionary<int, string>()},
            {LocalizationFiles.BUFFS_NAMES,                     new Dictionary<int, string>()},
            {LocalizationFiles.BUFFS_DESCRIPTIONS, new Dictionary<int, string>()}
        };
    }

    public static TextManager GetInstance()
    {
        return Instance;
    }

    public void LoadAll()
    {
        foreach (KeyValuePair<string, Dictionary<int, string>> element in localization)
        {
            // Cleared first because LoadKeysFromAsset never overwrites a key that is already
            // present.
            if (element.Value.Count > 0)
                element.Value.Clear();

            TextAsset text = LoadTextAsset(element.Key);

            LoadKeysFromAsset(text, element.Key);
        }
    }

    public TextAsset LoadTextAsset(string fileName)
    {
        TextAsset textAsset = (TextAsset)Resources.Load(GetFilePath(fileName), typeof(TextAsset));
        
        // A missing asset is logged and null is returned, which leaves that table empty.
        if (textAsset == null)
            Singleton<DebugController>.Instance.LogError("Error! TextManager.LoadTextAsset(fileName = " + fileName + "), path = " + GetFilePath(fileName) + " - file not found!");

        return textAsset;
    }

    public string GetText(string file, int key)
    {
        return GetText(file, key, true);
    }

    public string GetText(string file, int key, bool showMissingKeyErrors)
    {
        // Lookup order is the exact key, then the table's -1 entry as a catch-all (returned
        // without logging), then a logged error and an empty string.
        if (localization.ContainsKey(file) && localization[file].ContainsKey(key))
            return localization[file][key];
        
        if(localization.ContainsKey(file) && localization[file].ContainsKey(-1))
            return localization[file][-1];

        // An unknown table is always logged; a missing key is logged only when
        // showMissingKeyErrors is true.
        if (!localization.ContainsKey(file))
            Singleton<DebugController>.Instance.LogError("Localization invalid file - " + file);
        else if (!localization[file].ContainsKey(key) && showMissingKeyErrors)
            Singleton<DebugController>.Instance.LogError(string.Format("Localization invalid key - {0} in file - {1}", key, file));
        
        return string.Empty;
    }

    private void LoadKeysFromAsset(TextAsset textAsset, string key)
    {
        if (textAsset == null)
            return;
		StringReader reader = new StringReader(textAsset.text);
        string line;
        string[] info;
        int number = 0;
        try 
        {
            // Each line holds an integer key, a tab, then the text. Trailing '~' characters are
            // trimmed, fields past the second are ignored, and a literal backslash-n becomes a
            // newline, so 12<tab>Press\nStart~ stores key 12 as two lines of text. Empty lines and
            // lines starting with "--" are skipped.
            while (reader.Peek() != -1)
            {
                line = reader.ReadLine();
                // Counts every line, blanks and comments included, so the logged number matches
                // the line in the file.
                number++;
                if(!System.String.IsNullOrEmpty(line))
                {
                    if(!line.StartsWith(commentMark))
                    {
                        info = line.TrimEnd('~').Split('\t');
                        // When a key repeats, the first line wins.
                        if(!localization[key].ContainsKey(Convert.ToInt32(info[0])))
                            localization[key].Add(Convert.ToInt32(info[0]), info[1].Replace("\\n", "\n"));
                    }
                }
            }
        }
        catch (System.Exception e)
        {
            // A non-numeric key or a line without a tab throws and ends loading of the file; lines
            // read before it stay loaded.
            Singleton<DebugController>.Instance.LogError("Failed to load " + key + " at line " + number + "\n Exception text: " + e.Message);
        }
        finally 
        {
            reader.Close();
        }
    }

    /// <summary>
    /// Takes the last key below key that is met before the first key at or above it, in enumeration
    /// order, and returns the nearer one, with ties going to the lower. With keys 10, 20 and 30,
    /// key 26 returns 30 and key 25 returns 20. Without a lower key the result can be 0, and
    /// without a higher key it can be 101; an unknown file throws.
    /// </summary>
    private int GetNearestKey(string file, int key)
    {
        int minKey = 0;
        int maxKey = 101;
        foreach (int tryKey in localization[file].Keys)
        {
            if (tryKey < key)
            {
                minKey = tryKey;
                continue;
            }
            else
            {
                maxKey = tryKey;
                break;
            }
        }
        return (key - minKey) > (maxKey - key) ? maxKey : minKey;
    }
}
