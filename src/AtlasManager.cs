/*
 * Keeps a registry of NGUI atlas groups, each built from a config entry or a Resources folder, and
 * keeps their sprite textures in memory only while something holds them. Init reads the config
 * into a name-keyed dictionary, loads every group's reference atlases, and then points each
 * reference at the HD or SD atlas chosen by App.IsHD(). Callers bracket use with Retain and
 * Release on a group name: the first Retain puts textures on the atlas materials and the last
 * Release unloads them. GetAtlas also records which sprites were requested, so unused ones can be
 * logged.
 */
using System;
using System.Linq;
using UnityEngine;
using System.IO;
using System.Collections.Generic;

/// <summary>
/// The class stores HD or SD NGUI atlases globally and shares them between parts of app when required
/// </summary>
public class AtlasManager : Singleton<AtlasManager>
{
    #region classes and structs

    /// <summary>
    /// One atlas group: the Resources paths of its reference, HD and SD atlas prefabs and of its HD
    /// and SD textures, plus the loaded reference atlases and a count of current users. The lists
    /// are paired by index, so the i-th texture path goes to the i-th reference atlas and the i-th
    /// HD or SD path becomes its replacement.
    /// </summary>
    public class DravonexAtlas
    {
        #region variables

        private string name = string.Empty;
        /// <summary>
        /// Paths are relative to a Resources folder and carry no extension, which is the form
        /// Resources.Load expects.
        /// </summary>
        private List<string> textureSDpaths;
        private List<string> textureHDpaths;
        private List<string> pathsSD;
        private List<string> pathsHD;
        private List<string> pathsRef;

        /// <summary>
        /// Reference atlases loaded by LoadAtlases, in pathsRef order, without any path that failed
        /// to load.
        /// </summary>
        private List<UIAtlas> refAtlases;

        /// <summary>
        /// Number of Retain calls not yet matched by Release; textures are on the materials only
        /// while it is above zero.
        /// </summary>
        private uint refCount;
        /// <summary>
        /// Replacement of each reference atlas as captured by SaveInitialReplacements, at the same
        /// index as in refAtlases.
        /// </summary>
        private List<UIAtlas> initialAtlasReplacements;

        #endregion

        #region getters and setters

        public string Name
        {
            get { return this.name; }
            private set { this.name = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Takes the config lists as given, so the info struct and this atlas share the same List
        /// instances; null lists become empty ones.
        /// </summary>
        public DravonexAtlas(DravonexAtlasInfo dravonexAtlasInfo)
        {
            this.textureSDpaths = dravonexAtlasInfo.TextureSDpaths == null ? new List<string>() : dravonexAtlasInfo.TextureSDpaths;
            this.textureHDpaths = dravonexAtlasInfo.TextureHDpaths == null ? new List<string>() : dravonexAtlasInfo.TextureHDpaths;
            this.pathsSD = dravonexAtlasInfo.PathsSD == null ? new List<string>() : dravonexAtlasInfo.PathsSD;
            this.pathsHD = dravonexAtlasInfo.PathsHD == null ? new List<string>() : dravonexAtlasInfo.PathsHD;
            this.pathsRef = dravonexAtlasInfo.PathsRef == null ? new List<string>() : dravonexAtlasInfo.PathsRef;
            this.name = dravonexAtlasInfo.Name == null ? string.Empty : dravonexAtlasInfo.Name;

            this.refAtlases = new List<UIAtlas>();
            this.initialAtlasReplacements = new List<UIAtlas>();

            this.refCount = 0;
        }

        public DravonexAtlas()
        {
            this.name = string.Empty;
            this.textureSDpaths = new List<string>();
            this.textureHDpaths = new List<string>();
            this.pathsSD = new List<string>();
            this.pathsHD = new List<string>();
            this.pathsRef = new List<string>();

            this.refAtlases = new List<UIAtlas>();
            this.initialAtlasReplacements = new List<UIAtlas>();

            this.refCount = 0;
        }

        /// <summary>
        /// Builds a group from a folder. The name is the last path component, e.g.
        /// Assets/Resources/Atlases/CommonUI gives CommonUI, and each file goes into a list chosen
        /// by its suffix.
        /// </summary>
        public DravonexAtlas(string pathToFolder) : this()
        {
            var nameComponents = pathToFolder.Split(new char[] { '\\', '/' });
            this.name = nameComponents[nameComponents.Length - 1];

            var atlasesPaths = Directory.GetFiles(pathToFolder);
            foreach (var path in atlasesPaths)
            {
                // Normalises separators and strips the project Resources prefix, so
                // .../Assets/Resources/Atlases/CommonUI/CommonUI_SD.prefab becomes
                // Atlases/CommonUI/CommonUI_SD once the extension is removed below.
                var correct = path.Replace("\\", "/");
                var resourcesPath = UnityEngine.Application.dataPath + "/Resources/";
                correct = correct.Replace(resourcesPath, string.Empty);

                // Files with any other ending, such as .meta files, match no branch and are
                // ignored.
                if (correct.EndsWith("_SD.prefab"))
                {
                    pathsSD.Add(correct.Replace(".prefab", string.Empty));
                }
                else if (correct.EndsWith("_HD.prefab"))
                {
                    pathsHD.Add(correct.Replace(".prefab", string.Empty));
                }
                else if (correct.EndsWith("_REF.prefab"))
                {
                    pathsRef.Add(correct.Replace(".prefab", string.Empty));
                }
                else if (correct.EndsWith("_SD.png"))
                {
                    textureSDpaths.Add(correct.Replace(".png", string.Empty));
                }
                else if (correct.EndsWith("_HD.png"))
                {
                    textureHDpaths.Add(correct.Replace(".png", string.Empty));
                }
            }

            // A gray variant folder also takes the textures of the folder named without Gray or
            // Grey, e.g. CommonUIGray also reads CommonUI. Only png textures are taken from that
            // folder, and they are appended after any found in the gray folder itself.
            if (pathToFolder.Contains("Gray") || pathToFolder.Contains("Grey"))
            {
                atlasesPaths = Directory.GetFiles(pathToFolder.Replace("Gray", string.Empty).Replace("Grey", string.Empty));
                foreach (var path in atlasesPaths)
                {
                    var correct = path.Replace("\\", "/");
                    var resourcesPath = UnityEngine.Application.dataPath + "/Resources/";
                    correct = correct.Replace(resourcesPath, string.Empty);


                    if (correct.EndsWith("_SD.png"))
                    {
                        textureSDpaths.Add(correct.Replace(".png", string.Empty));
                    }
                    else if (correct.EndsWith("_HD.png"))
                    {
                        textureHDpaths.Add(correct.Replace(".png", string.Empty));
                    }
                }
            }
        }
        #endregion

        #region public methods

        /// <summary>
        /// Formats loaded reference atlas names for logging, e.g. two atlases A and B give { A, B,
        /// } with a trailing comma.
        /// </summary>
        public string GetLoadedAtlasesNames()
        {
            string result = "{ ";
            if (this.refAtlases != null)
            {
                for (int i = 0; i < this.refAtlases.Count; ++i)
                {
                    result += this.refAtlases[i].name + ", ";
                }
            }
            result += " }";
            return result;
        }

        /// <summary>
        /// Return an atlas with sprite named spriteName
        /// </summary>
        public UIAtlas GetAtlas(string spriteName)
        {
            // Returns the first reference atlas, in load order, that has the sprite; null when
            // none has it or nothing is loaded.
            for (int i = 0; i < refAtlases.Count; i++)
            {
                if (refAtlases[i].GetSprite(spriteName) != null)
                {
                    return refAtlases[i];
                }
            }

            return null;
        }

        /// <summary>
        /// decrease counter of users of this atlas, remove atlas if needed
        /// </summary>
        public void Release()
        {
            // A Release with no users is ignored, so extra calls cannot wrap the unsigned counter;
            // only the step down to zero unloads textures.
            if (refCount > 0)
            {
                refCount--;
                if (refCount == 0)
                {
                    freeResources();
                }
            }
        }

        /// <summary>
        /// increase counter of usres of this atlas, add atlas if needed
        /// </summary>
        public void Retain()
        {
            // Textures are loaded only on the step up from zero users; later Retains just count.
            if (refCount == 0)
            {
                takeResources();
            }
            refCount++;
        }

        public bool Contains(UIAtlas atlas)
        {
            // Matches the object name against the ends of the HD and SD prefab paths, e.g.
            // Atlases/CommonUI/CommonUI_HD ends with CommonUI_HD; reference prefab paths are not
            // checked.
            if (atlas == null)
            {
                return false;
            }

            string atlasName = atlas.name;

            for (int i = 0; i < pathsSD.Count; ++i)
            {
                if (pathsSD[i].EndsWith(atlasName))
                {
                    return true;
                }
            }

            for (int i = 0; i < pathsHD.Count; ++i)
            {
                if (pathsHD[i].EndsWith(atlasName))
                {
                    return true;
                }
            }

            return false;
        }

        public DravonexAtlasInfo GetAtlasInfo()
        {
            // The struct holds the same list instances, not copies; saveToConfig serialises this
            // struct.
            return new DravonexAtlasInfo() { Name = Name, TextureHDpaths = textureHDpaths, TextureSDpaths = textureSDpaths, PathsHD = pathsHD, PathsSD = pathsSD, PathsRef = pathsRef};
        }

        public void SaveInitialReplacements()
        {
            // Appends one entry per loaded reference atlas; UnloadAtlases empties the list again.
            for (int i = 0; i < refAtlases.Count; i++)
            {
                initialAtlasReplacements.Add(refAtlases[i].replacement);
            }
        }

        public void RestoreInitialReplacements()
        {
            // Reads the saved list in parallel with refAtlases, so SaveInitialReplacements must
            // have run after these atlases were loaded, or the index runs past the saved list.
            for (int i = 0; i < refAtlases.Count; i++)
            {
                refAtlases[i].replacement = initialAtlasReplacements[i];
            }
        }

        public void LoadAtlases()
        {
            UIAtlas atlas = null;
            // A path that fails to load is logged and skipped.
            for (int i = 0; i < pathsRef.Count; i++)
            {
                atlas = Resources.Load<UIAtlas>(pathsRef[i]);
                if (atlas == null)
                {
                    Singleton<DebugController>.Instance.LogError("AtlasManager: atlas on path " + pathsRef[i] + " is already loaded or didn't exist!");
                }
                else
                {
                    refAtlases.Add(atlas);
                }
            }
            // Unloads any texture left on the loaded atlases' materials, so textures stay out of
            // memory until the first Retain.
            freeResources();
        }


        public void ChangeReplacementsIfNeeded()
        {
            // Picks the list for the current quality and falls back to the other when it is empty,
            // e.g. an SD-only group is used even in HD mode.
            List<string> resources = App.IsHD() ? pathsHD : pathsSD;
            if (resources.Count == 0)
            {
                resources = App.IsHD() ? pathsSD : pathsHD;
            }

            UIAtlas a = null;
            bool changed = false;
            for (int i = 0; i < resources.Count && i < refAtlases.Count; i++)
            {
                Singleton<DebugController>.Instance.Log("this.refAtlases[i].replacement.name = " + this.refAtlases[i].replacement.name + " resources[i].Substring(resources[i].LastIndexOf('/')) =  " + resources[i].Substring(resources[i].LastIndexOf('/') + 1));
                // Compares the current replacement's name with the last path component, e.g.
                // Atlases/CommonUI/CommonUI_SD gives CommonUI_SD, and loads the atlas only when
                // they differ.
                if (this.refAtlases[i].replacement.name != resources[i].Substring(resources[i].LastIndexOf('/') + 1))
                {
					Singleton<DebugController>.Instance.Log("applying replacement!");
                    a = Resources.Load<UIAtlas>(resources[i]);
                    if (a == null)
                    {
                        Singleton<DebugController>.Instance.LogError("AtlasManager: texture on path " + resources[i] + " is already loaded or didn't exist!");
                    }
                    else
                    {
                        refAtlases[i].replacement = a;
                        changed = true;
                    }
                }

            }
            // Textures on the atlases after a new replacement is loaded are unloaded, so the
            // Retain count alone decides when textures are in memory.
            if (changed)
            {
                freeResources();
            }
        }

        public void UnloadAtlases()
        {
            // Drops the references only; the atlas assets themselves are not unloaded here.
            this.refAtlases.Clear();
            initialAtlasReplacements.Clear();
        }

        /// <summary>
        /// Puts each HD and then each SD texture on the atlas at the same index, whatever the
        /// Retain count.
        /// </summary>
        public void LoadAndSetAllTextures()
        {
            loadAndSetAllTextures(pathsHD, textureHDpaths);
            loadAndSetAllTextures(pathsSD, textureSDpaths);
        }

        /// <summary>
        /// Empties the texture slot of every HD and SD atlas material without calling
        /// Resources.UnloadAsset.
        /// </summary>
        public void LoadAndClearAllTextures()
        {
            loadAllAtlasesAndClearTextures(pathsHD);
            loadAllAtlasesAndClearTextures(pathsSD);
        }

        #endregion

        #region privates methods

        private void takeResources()
        {
            // Same HD or SD choice and fallback as ChangeReplacementsIfNeeded. The i-th texture
            // goes to the i-th reference atlas, and entries past the shorter list are skipped.
            List<string> nameStrings = App.IsHD() ? textureHDpaths : textureSDpaths;
            if (nameStrings.Count == 0)
            {
                nameStrings = App.IsHD() ? textureSDpaths : textureHDpaths;
            }
            for (int i = 0; i < nameStrings.Count && i < refAtlases.Count; i++)
            {
                Texture2D texture = Resources.Load<Texture2D>(nameStrings[i]);
                if (texture == null)
                {
                    Singleton<DebugController>.Instance.LogError("AtlasManager: texture on path " + nameStrings[i] + " is already loaded or didn't exist!");
                }
                else
                {
                    // On an NGUI reference atlas, spriteMaterial resolves to its replacement's
                    // material, so the texture lands on the replacement.
                    refAtlases[i].spriteMaterial.mainTexture = texture;
                }
            }
        }

        private void freeResources()
        {
            for (int i = 0; i < refAtlases.Count; i++)
            {
                // Unloads each texture and empties the slot, so the material keeps no reference to
                // the unloaded asset; materials without a texture are skipped.
                var material = refAtlases[i].spriteMaterial;
                if (material.mainTexture != null)
                {
                    Resources.UnloadAsset(material.mainTexture);
                    material.mainTexture = null;
                }
            }
        }

        /// <summary>
        /// Works from the path lists alone, on atlases loaded straight from Resources rather than
        /// on refAtlases.
        /// </summary>
        private static void loadAndSetAllTextures(List<string> atlasPaths, List<string> texturePaths)
        {
            for (int i = 0; i < atlasPaths.Count; i++)
            {
                UIAtlas atlas = Resources.Load<UIAtlas>(atlasPaths[i]);
                // Skips an atlas that failed to load or has no texture path at the same index, and
                // logs either case.
                if (atlas == null || texturePaths.Count <= i)
                {
                    Singleton<DebugController>.Instance.LogError("Can't find texture or atlas name " + atlasPaths[i]);
                    continue;
                }
                Texture2D tex = Resources.Load<Texture2D>(texturePaths[i]);
                if (tex == null)
                {
                    Singleton<DebugController>.Instance.LogError("Can't find texture name " + texturePaths[i]);
                    continue;
                }
                atlas.spriteMaterial.mainTexture = tex;
            }
        }

        private static void loadAllAtlasesAndClearTextures(List<string> atlasPaths)
        {
            for (int i = 0; i < atlasPaths.Count; i++)
            {
                UIAtlas atlas = Resources.Load<UIAtlas>(atlasPaths[i]);
                if (atlas == null)
                {
                    Singleton<DebugController>.Instance.LogError("Can't find atlas name " + atlasPaths[i]);
                    continue;
                }
                atlas.spriteMaterial.mainTexture = null;
            }
        }

        #endregion
    }


    /// <summary>
    /// Serialisable form of one atlas group as stored in the config; lists left null become empty
    /// in the DravonexAtlas constructor.
    /// </summary>
    public struct DravonexAtlasInfo
    {
        public string Name;
        public List<string> TextureSDpaths;
        public List<string> TextureHDpaths;
        public List<string> PathsSD;
        public List<string> PathsHD;
        public List<string> PathsRef;
    }

    #endregion

    #region variables

    /// <summary>
    /// Atlas groups keyed by group name; when two have the same name, the first one added is kept.
    /// </summary>
    private Dictionary<string, DravonexAtlas> dravonexAtlases;
    /// <summary>
    /// For each UIAtlas object name, maps each sprite name to whether GetAtlas has returned it.
    /// </summary>
    private Dictionary<string, Dictionary<string, bool>> unusedSprites = new Dictionary<string, Dictionary<string, bool>>();


    /// <summary>
    /// printUnusedSprites reports only the atlas names in this list.
    /// </summary>
    private List<string> suitableAtlasNames = new List<string>();


    #endregion

    #region Constructors

    /// <summary>
    /// Init creates the dictionary again, so anything added before Init is discarded.
    /// </summary>
    protected AtlasManager() : base() 
	{
        dravonexAtlases = new Dictionary<string, DravonexAtlas>();

        suitableAtlasNames.Add("CommonUI_HD");
    }
    #endregion

    #region private methods

    private void OnApplicationQuit()
    {
    }

    /// <summary>
    /// Debug aid: pressing L logs the name of every UIAtlas object Unity holds in memory, including
    /// ones not in a scene.
    /// </summary>
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.L))
        {
            List<UIAtlas> listedAtlasesInMemory = new List<UIAtlas>();
            UIAtlas[] atlasesInMemory = Resources.FindObjectsOfTypeAll<UIAtlas>();
            listedAtlasesInMemory.AddRange(atlasesInMemory);
            foreach (var a in listedAtlasesInMemory)
            {
                Singleton<DebugController>.Instance.Log(a.name);
            }
        }
    }

    /// <summary>
    /// Order matters: replacements are compared and set on the reference atlases, so the config
    /// must be read and those atlases loaded first.
    /// </summary>
    protected override void Init(GameObject root)
    {
        dravonexAtlases = new Dictionary<string, DravonexAtlas>();
        loadFromConfig();
        loadAllAtlases();
        changeReplacementsIfNeeded();
    }

    #region Retain Release

    /// <summary>
    /// Only flips sprites already registered by initUsedSprites; unknown atlas or sprite names are
    /// ignored.
    /// </summary>
    public void markAsUsed(string atlasName, string spriteName)
    {
        if (unusedSprites.ContainsKey(atlasName) && unusedSprites[atlasName].ContainsKey(spriteName))
        {
            unusedSprites[atlasName][spriteName] = true;
        }
    }

    /// <summary>
    /// Fills the sprite table once, while that atlas's dictionary is empty. Every sprite starts as
    /// unused, and a sprite name repeated in spriteList is added once.
    /// </summary>
    public void initUsedSprites(string atlasName, UIAtlas atlas)
    {
        if (!unusedSprites.ContainsKey(atlasName))
        {
            unusedSprites.Add(atlasName, new Dictionary<string, bool>());
        }
        if (unusedSprites[atlasName].Count == 0)
        {
            var spriteNames = atlas.spriteList;
            for (int j = 0; j < spriteNames.Count; j ++)
            {
                if (!unusedSprites[atlasName].ContainsKey(spriteNames[j].name))
                {
                    unusedSprites[atlasName].Add(spriteNames[j].name, false);
                }
            }
        }
    }

    /// <summary>
    /// Unknown group names are ignored, as in Retain.
    /// </summary>
    public void Release(string atlasName)
    {
        if (dravonexAtlases.ContainsKey(atlasName))
        {
            dravonexAtlases[atlasName].Release();
        }
    }

    public void Retain(string atlasName)
    {
        if (dravonexAtlases.ContainsKey(atlasName))
        {
            dravonexAtlases[atlasName].Retain();
        }
    }
    #endregion

    /// <summary>
    /// return true if global manager instance contains atlas
    /// </summary>
    public bool IsExists(string atlasName)
    {
        return dravonexAtlases.ContainsKey(atlasName);
    }

    /// <summary>
    /// Returns the name of the first group whose HD or SD paths match the atlas, or an empty string
    /// when none does or atlas is null.
    /// </summary>
    public string FindAtlasName(UIAtlas atlas)
    {
        string atlasName = string.Empty;

        foreach (var item in dravonexAtlases)
        {
            if (item.Value.Contains(atlas))
            {
                atlasName = item.Value.Name;
                break;
            }
        }

        return atlasName;
    }
    

    /// <summary>
    /// Returns null for an unknown group or sprite. On a hit it registers the returned atlas in the
    /// usage table under its object name and marks the sprite as used.
    /// </summary>
    public UIAtlas GetAtlas(string atlasName, string spriteName)
    {
        UIAtlas resultAtlas = null;
        if (dravonexAtlases.ContainsKey(atlasName))
        {
            resultAtlas = dravonexAtlases[atlasName].GetAtlas(spriteName);
            if (resultAtlas != null)
            {
                initUsedSprites(resultAtlas.name, resultAtlas);
                markAsUsed(resultAtlas.name, spriteName);
            }
        }
        return resultAtlas;
    }

    public void DoNothing()
    { }

    /// <summary>
    /// Logs every sprite still flagged unused in the atlases listed in suitableAtlasNames.
    /// </summary>
    private void printUnusedSprites()
    {
        Singleton<DebugController>.Instance.Log(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>> SPRITE USAGE START <<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<");
        foreach (var item in unusedSprites)
        {
            if (suitableAtlasNames.Contains(item.Key))
            {
                foreach (var second in item.Value)
                {
                    if (!second.Value)
                    {
                        Singleton<DebugController>.Instance.Log("Unused " + item.Key + " : " + second.Key);
                    }
                }
            }
        }
        Singleton<DebugController>.Instance.Log(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>> SPRITE USAGE END <<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<");
    }
    
    private void loadAllAtlases()
    {
        foreach (var a in dravonexAtlases)
        {
            a.Value.LoadAtlases();
        }
    }
    
    private void changeReplacementsIfNeeded()
    {
        foreach (var a in dravonexAtlases)
        {
            a.Value.ChangeReplacementsIfNeeded();
        }
    }
    
    private void saveInitialReplacements()
    {
        foreach (var a in dravonexAtlases)
        {
            a.Value.SaveInitialReplacements();
        }
    }

    private void restoreInitialReplacements()
    {
        foreach (var a in dravonexAtlases)
        {
            a.Value.RestoreInitialReplacements();
        }
    }
    
    /// <summary>
    /// Walks the folder tree and turns each leaf folder, one with no subfolders, into a group named
    /// after that folder; a folder whose name is already taken is skipped.
    /// </summary>
    private void processDirectory(string targetDirectory)
    {
        string[] subDirs = Directory.GetDirectories(targetDirectory);
        
        
    
        if (subDirs.Length == 0)
        {
            DravonexAtlas addAtlas = new DravonexAtlas(targetDirectory);
            if (!dravonexAtlases.ContainsKey(addAtlas.Name))
            {
                dravonexAtlases.Add(addAtlas.Name, addAtlas);
            }
            return;
        }
        foreach (string atlasPath in subDirs)
        {
            processDirectory(atlasPath.Replace("\t", "/"));
        }
    }
    
    /// <summary>
    /// Reads the groups from the config; they are keyed by their Name field, not by the config key.
    /// </summary>
    private void loadFromConfig()
    {
        XmlSerializableDictionary<string, DravonexAtlasInfo> dict = ConfigManager.LoadConfig<XmlSerializableDictionary<string, DravonexAtlasInfo>>(ConfigType.DravonexAtlases);
        foreach (var item in dict)
        {
            DravonexAtlas newAtlas = new DravonexAtlas(item.Value);
            if (!dravonexAtlases.ContainsKey(newAtlas.Name))
            {
                dravonexAtlases.Add(newAtlas.Name, newAtlas);
            }
        }
    }
    
    /// <summary>
    /// Writes every group back under its group name, the reverse of loadFromConfig.
    /// </summary>
    private void saveToConfig()
    {
        XmlSerializableDictionary<string, DravonexAtlasInfo> tempDict = new XmlSerializableDictionary<string, DravonexAtlasInfo>();
        foreach (var item in dravonexAtlases)
        {
            tempDict.Add(item.Key, item.Value.GetAtlasInfo());
        }
        ConfigManager.SaveConfig(ConfigType.DravonexAtlases, tempDict);
    }

    #endregion
}
