/*
 * Loads the ActorAdvanced rows into a dictionary on the first call of either getter. Each row ties
 * an ActorCommon actor and a star to an AvatarEquipment row. loadConfigFromDB reads the whole
 * table through DataBaseMG and hands each row to processConfigData, which parses its four cells as
 * ints, and the result is filed under its ID. Both getters share the one dictionary, so the table
 * is read once per ActorAdvancedTable instance.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Lazily loaded, read-only view of the "ActorAdvanced" design table, keyed by the ID column; the table is
/// read on first access only.
/// </summary>
public class ActorAdvancedTable
{
    private Dictionary<int, ActorAdvancedConfig> configs;

    public ActorAdvancedTable()
    {
    }

    public Dictionary<int, ActorAdvancedConfig> GetConfig()
    {
        if (configs == null)
        {
            configs = new Dictionary<int, ActorAdvancedConfig>();
            // configs must exist before the load, because loadConfigFromDB adds into it directly.
            loadConfigFromDB();
        }

        return configs;
    }

    public ActorAdvancedConfig GetConfigByKey(int key)
    {
        if (configs == null)
        {
            configs = new Dictionary<int, ActorAdvancedConfig>();
            loadConfigFromDB();
        }

        if (configs.ContainsKey(key) == false)
        {
            DebugEx.Error("Can't find value for given key " + key + " from ActorAdvanced");
            // A missing ID is logged and gives null, so callers must test the result for null.
            return null;
        }

        return configs[key];
    }

    private void loadConfigFromDB()
    {
        List<List<string>> data = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "ActorAdvanced");
        int num = data.Count;
        for (int i = 0; i < num; ++i)
        {
            // The first row whose key cell is empty ends the load.
            if (data[i][0] == string.Empty)
            {
                return;
            }

            ActorAdvancedConfig config = processConfigData(data[i]);
            // A repeated ID makes Add throw. The rows already added stay, and no later call
            // reloads, since configs is no longer null.
            configs.Add(config.ID, config);
        }
    }

    private ActorAdvancedConfig processConfigData(List<string> configData)
    {
        ActorAdvancedConfig config = new ActorAdvancedConfig();

        try
        {
            config.ID = TypeFunc.GetIntFromString(configData[0]);
            config.ActorID = TypeFunc.GetIntFromString(configData[1]);
            config.EvolveStar = TypeFunc.GetIntFromString(configData[2]);
            config.ActorResource = TypeFunc.GetIntFromString(configData[3]);
        }
        catch (Exception e)
        {
            // A short row is still returned: with three cells, for example, ActorResource is left
            // at 0 after the index error is logged.
            Debug.LogError("config load exception: " + e.ToString());
        }

        return config;
    }
}
