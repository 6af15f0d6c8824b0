/*
 * Maps each quality id to its colour string from the AdvancedNew table, which is read into a
 * dictionary on first use. loadConfigFromDB takes the rows from DataBaseMG, and processConfigData
 * parses the first cell as an int and keeps the second as unparsed text. GetConfig returns the
 * whole map, and GetConfigByKey returns one entry or null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Lazily loaded, read-only view of the "AdvancedNew" design table, keyed by the ID column; the table is
/// read on first access only.
/// </summary>
public class AdvancedNewTable
{
    private Dictionary<int, AdvancedNewConfig> configs;

    public AdvancedNewTable()
    {
    }

    public Dictionary<int, AdvancedNewConfig> GetConfig()
    {
        if (configs == null)
        {
            // Created before the load because loadConfigFromDB adds into it. If the load throws,
            // the map stays as far as it got and is not reloaded.
            configs = new Dictionary<int, AdvancedNewConfig>();
            loadConfigFromDB();
        }

        return configs;
    }

    public AdvancedNewConfig GetConfigByKey(int key)
    {
        if (configs == null)
        {
            configs = new Dictionary<int, AdvancedNewConfig>();
            loadConfigFromDB();
        }

        if (configs.ContainsKey(key) == false)
        {
            DebugEx.Error("Can't find value for given key " + key + " from AdvancedNew");
            // An unknown quality is logged and gives null.
            return null;
        }

        return configs[key];
    }

    private void loadConfigFromDB()
    {
        List<List<string>> data = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "AdvancedNew");
        int num = data.Count;
        for (int i = 0; i < num; ++i)
        {
            // The first row whose key cell is empty ends the load.
            if (data[i][0] == string.Empty)
            {
                return;
            }

            AdvancedNewConfig config = processConfigData(data[i]);
            // Add throws if two rows share a quality id.
            configs.Add(config.ID, config);
        }
    }

    private AdvancedNewConfig processConfigData(List<string> configData)
    {
        AdvancedNewConfig config = new AdvancedNewConfig();

        try
        {
            config.ID = TypeFunc.GetIntFromString(configData[0]);
            // The colour is kept as the raw cell text; a one-cell row leaves it null after the
            // logged error.
            config.Colour = configData[1];
        }
        catch (Exception e)
        {
            Debug.LogError("config load exception: " + e.ToString());
        }

        return config;
    }
}
