/*
 * Loads each JSON design table once and keeps it for later calls. A table's rows are keyed by
 * string, and a row's object is left as MiniJSON parsed it.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The design tables kept as JSON: the resource "JsonConfig/&lt;file&gt;", one object of rows by
/// their key.
/// </summary>
public class JsonConfigReader : Singleton<JsonConfigReader>
{
    public enum JsonConfigFile
    {
        ChargeConfigTable,
        ChargeFirstConfigTable,
    }

    private readonly Dictionary<JsonConfigFile, Dictionary<string, object>> m_Configs = new Dictionary<JsonConfigFile, Dictionary<string, object>>();

    public Dictionary<string, object> GetConfigDict(JsonConfigFile file)
    {
        Dictionary<string, object> config;
        // Only the first request for a file loads it. Later calls return the same cached
        // dictionary.
        if (!m_Configs.TryGetValue(file, out config))
        {
            // The path is the enum member's name, such as "JsonConfig/ChargeConfigTable".
            TextAsset text = Resources.Load("JsonConfig/" + file, typeof(TextAsset)) as TextAsset;
            config = text == null ? new Dictionary<string, object>() : MiniJSON.Json.Deserialize(text.text) as Dictionary<string, object>;
            if (text == null)
                DebugEx.Error("No JSON config " + file);
            // A missing file is cached too, as an empty dictionary, so its error is logged just
            // once.
            m_Configs[file] = config;
        }
        return config;
    }
}
