/*
 * Keeps the rows of the "Mercenary" table, each an ID and a GameEvent id, read once and keyed by
 * ID. Either getter creates the dictionary and runs loadConfigFromDB on first use.
 * processConfigData converts each row until an empty first cell ends the read.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Lazily loaded, read-only view of the "Mercenary" design table, keyed by the ID column; the table is
/// read on first access only.
/// </summary>
public class MercenaryTable
{
    private Dictionary<int, MercenaryConfig> configs;

    public MercenaryTable()
    {
    }

    /// <summary>
    /// Returns the live dictionary, shared with every caller.
    /// </summary>
    public Dictionary<int, MercenaryConfig> GetConfig()
    {
        if (configs == null)
        {
            // Created before loading, so a read that throws is not repeated.
            configs = new Dictionary<int, MercenaryConfig>();
            loadConfigFromDB();
        }

        return configs;
    }

    public MercenaryConfig GetConfigByKey(int key)
    {
        if (configs == null)
        {
            configs = new Dictionary<int, MercenaryConfig>();
            loadConfigFromDB();
        }

        if (configs.ContainsKey(key) == false)
        {
            // Unknown IDs return null after the log.
            DebugEx.Error("Can't find value for given key " + key + " from Mercenary");
            return null;
        }

        return configs[key];
    }

    private void loadConfigFromDB()
    {
        List<List<string>> data = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "Mercenary");
        int num = data.Count;
        for (int i = 0; i < num; ++i)
        {
            // The first row whose key cell is empty ends the load.
            if (data[i][0] == string.Empty)
            {
                return;
            }

            MercenaryConfig config = processConfigData(data[i]);
            // A repeated ID makes Add throw.
            configs.Add(config.ID, config);
        }
    }

    private MercenaryConfig processConfigData(List<string> configData)
    {
        MercenaryConfig config = new MercenaryConfig();

        try
        {
            config.ID = TypeFunc.GetIntFromString(configData[0]);
            // Only the first two cells are read.
            config.GameEventID = TypeFunc.GetIntFromString(configData[1]);
        }
        catch (Exception e)
        {
            // A row of one cell is stored with GameEventID at 0.
            Debug.LogError("config load exception: " + e.ToString());
        }

        return config;
    }
}
