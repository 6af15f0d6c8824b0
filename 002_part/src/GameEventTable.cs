/*
 * Builds the GameEvent condition lookup on first use from the tab-split rows that DataBaseMG
 * returns. processConfigData parses each row's four cells as ints, in the order ID, Type,
 * AdditionalID and ConditionData. loadConfigFromDB files each result under its ID. Both getters
 * share the dictionary, and it is loaded at most once per instance.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Lazily loaded, read-only view of the "GameEvent" design table, keyed by the ID column; the table is
/// read on first access only.
/// </summary>
public class GameEventTable
{
    private Dictionary<int, GameEventConfig> configs;

    public GameEventTable()
    {
    }

    public Dictionary<int, GameEventConfig> GetConfig()
    {
        if (configs == null)
        {
            configs = new Dictionary<int, GameEventConfig>();
            loadConfigFromDB();
        }

        // Callers get the dictionary itself, so any edit to it changes later lookups.
        return configs;
    }

    public GameEventConfig GetConfigByKey(int key)
    {
        if (configs == null)
        {
            configs = new Dictionary<int, GameEventConfig>();
            loadConfigFromDB();
        }

        if (configs.ContainsKey(key) == false)
        {
            DebugEx.Error("Can't find value for given key " + key + " from GameEvent");
            // A missing condition id gives null after logging.
            return null;
        }

        return configs[key];
    }

    private void loadConfigFromDB()
    {
        List<List<string>> data = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "GameEvent");
        int num = data.Count;
        for (int i = 0; i < num; ++i)
        {
            // The first row whose key cell is empty ends the load.
            if (data[i][0] == string.Empty)
            {
                // A blank line in the file also lands here, as one empty cell.
                return;
            }

            GameEventConfig config = processConfigData(data[i]);
            // Add throws on a repeated ID, which ends the load with the earlier rows kept.
            configs.Add(config.ID, config);
        }
    }

    private GameEventConfig processConfigData(List<string> configData)
    {
        GameEventConfig config = new GameEventConfig();

        try
        {
            config.ID = TypeFunc.GetIntFromString(configData[0]);
            config.Type = TypeFunc.GetIntFromString(configData[1]);
            config.AdditionalID = TypeFunc.GetIntFromString(configData[2]);
            // A row that is cut short keeps 0 in the unread fields; three cells, for example,
            // leave ConditionData at 0.
            config.ConditionData = TypeFunc.GetIntFromString(configData[3]);
        }
        catch (Exception e)
        {
            Debug.LogError("config load exception: " + e.ToString());
        }

        return config;
    }
}
