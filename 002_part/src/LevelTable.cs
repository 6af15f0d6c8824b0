/*
 * Keeps each level's time limit and monster list from the "Level" table, read once and keyed by
 * ID. The first call to either getter creates the dictionary and fills it via loadConfigFromDB and
 * processConfigData. Later calls reuse the same dictionary.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Lazily loaded, read-only view of the "Level" design table, keyed by the ID column; the table is
/// read on first access only.
/// </summary>
public class LevelTable
{
    private Dictionary<int, LevelConfig> configs;

    public LevelTable()
    {
    }

    /// <summary>
    /// Returns the cached dictionary, not a copy.
    /// </summary>
    public Dictionary<int, LevelConfig> GetConfig()
    {
        if (configs == null)
        {
            // Set before loading, so a throw during the read is not followed by another attempt.
            configs = new Dictionary<int, LevelConfig>();
            loadConfigFromDB();
        }

        return configs;
    }

    public LevelConfig GetConfigByKey(int key)
    {
        if (configs == null)
        {
            configs = new Dictionary<int, LevelConfig>();
            loadConfigFromDB();
        }

        if (configs.ContainsKey(key) == false)
        {
            // Unknown level IDs give null after the log.
            DebugEx.Error("Can't find value for given key " + key + " from Level");
            return null;
        }

        return configs[key];
    }

    private void loadConfigFromDB()
    {
        List<List<string>> data = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "Level");
        int num = data.Count;
        for (int i = 0; i < num; ++i)
        {
            // The first row whose key cell is empty ends the load.
            if (data[i][0] == string.Empty)
            {
                return;
            }

            LevelConfig config = processConfigData(data[i]);
            // Add throws if two rows share an ID.
            configs.Add(config.ID, config);
        }
    }

    private LevelConfig processConfigData(List<string> configData)
    {
        LevelConfig config = new LevelConfig();

        try
        {
            config.ID = TypeFunc.GetIntFromString(configData[0]);
            config.TimeLimit = TypeFunc.GetIntFromString(configData[1]);
            // Stored as the raw comma list; nothing here parses the ids.
            config.Monsters = configData[2];
        }
        catch (Exception e)
        {
            // A row of two cells lands here, and the level is still stored with Monsters left
            // null.
            Debug.LogError("config load exception: " + e.ToString());
        }

        return config;
    }
}
