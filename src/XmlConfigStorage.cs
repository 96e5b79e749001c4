/*
 * Saves and loads configuration objects as XML through XmlSerializer, using the type recorded in a
 * ConfigInfo. Saving always writes to the file at the config's full path. Loading goes through
 * CreateReader, which reads a bundled TextAsset from Resources when the config is marked as
 * system, and otherwise reads the same full path on disk. The serializer type must match the
 * object passed to SaveConfig, or serialization fails.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;

public class XmlConfigStorage : IConfigStorage
{
    
    #region IConfigStorage implementation
    
    /// <summary>
    /// Stores the config.
    /// </summary>
    /// <param name="configInfo">Config info.</param>
    /// <param name="data">Data.</param>
    public void SaveConfig(ConfigInfo configInfo, object data)
    {
        // An empty prefix mapped to an empty namespace stops the serializer from adding the
        // default xsi and xsd namespace declarations to the root element.
        XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
        namespaces.Add (string.Empty, string.Empty);
        
        XmlWriterSettings settings = new XmlWriterSettings {
            Encoding = System.Text.Encoding.UTF8,
            Indent = true,
            IndentChars = "\t"
        };
        
        // XmlWriter.Create creates or overwrites the file at this path, and the using block closes
        // it even if serialization throws.
        using(XmlWriter writer = XmlWriter.Create(configInfo.GetFullPath(), settings))
        {
            XmlSerializer serializer = new XmlSerializer(configInfo.ObjectType);
            serializer.Serialize(writer, data, namespaces);
        }
    }
    
    /// <summary>
    /// Loads the config.
    /// </summary>
    /// <returns>Deserialized data.</returns>
    /// <param name="configInfo">Config info.</param>
    public object LoadConfig(ConfigInfo configInfo)
    {
        object data = null;
        
        using(XmlReader reader = CreateReader (configInfo))
        {
            // Deserialize returns an object of configInfo.ObjectType typed as object, so the
            // caller must cast it.
            XmlSerializer serializer = new XmlSerializer(configInfo.ObjectType);
            data = reader != null ? serializer.Deserialize (reader) : null;
        }
        
        return data;
    }
    
    #endregion

    #region Routines
    
    /// <summary>
    /// Creates the reader. If configInfo.IsSystem = true, Resources.Load() is used.
    /// By default, the "xml" extension is optional when specifying the path to the resource.
    /// If multiple resources of different types share the same path (e.g. "Images/hero.png" and "Images/hero.psd") the type can be used to disambiguate them, e.g. Resources.Load("Images/hero", typeof(Sprite)).
    /// http://docs.unity3d.com/ScriptReference/Resources.Load.html
    /// </summary>
    /// <returns>The reader.</returns>
    /// <param name="configInfo">Config info.</param>
    private static XmlReader CreateReader(ConfigInfo configInfo)
    {
        // Comments and insignificant whitespace are dropped, so they never reach the serializer as
        // nodes.
        XmlReaderSettings readerSettings = new XmlReaderSettings {
            IgnoreComments = true,
            IgnoreWhitespace = true
        };
        
        XmlReader reader = null;
        
        // Get config from Resources folder
        if (configInfo.IsSystem) {

            string configPath = configInfo.Path;
            // удаляем у пути расширение, а то Resources.Load не может найти ресурс..
            int indexOfDot;
            // Example: a Path of "Configs/levels.xml" becomes "Configs/levels", which is the form
            // passed to Resources.Load.
            if ((indexOfDot = configInfo.Path.LastIndexOf ('.')) != -1)
                configPath = configPath.Substring (0, indexOfDot);
            
            TextAsset textAsset = (TextAsset) Resources.Load (configPath, typeof (TextAsset));
            
            // When no asset is found, a warning is logged and the method returns null.
            if (textAsset != null)
                reader = XmlReader.Create (new StringReader (textAsset.text), readerSettings);
            else
                Singleton<DebugController>.Instance.LogWarning ("Can't find text asset at path : " + configPath);
        }
        else
            reader = XmlReader.Create (configInfo.GetFullPath (), readerSettings);
        
        return reader;
    }
    
    #endregion
}
