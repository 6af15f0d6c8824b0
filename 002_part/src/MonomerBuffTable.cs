/*
 * Lazily loads the "MonomerBuff" config table into a dictionary keyed by buff ID and serves it
 * whole or by key. The cache is assigned before loading, so if loading throws it is not retried.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MonomerBuffTable
{
    /// <summary>
    /// Null means not yet loaded. GetConfig hands out this same instance, so changes made by
    /// callers affect every later lookup.
    /// </summary>
    private Dictionary<int, MonomerBuffConfig> configs;

    public MonomerBuffTable()
    {
    }

    public Dictionary<int, MonomerBuffConfig> GetConfig()
    {
        if (configs == null)
        {
            configs = new Dictionary<int, MonomerBuffConfig>();
            loadConfigFromDB();
        }

        return configs;
    }

    public MonomerBuffConfig GetConfigByKey(int key)
    {
        if (configs == null)
        {
            configs = new Dictionary<int, MonomerBuffConfig>();
            loadConfigFromDB();
        }

        if (configs.ContainsKey(key) == false)
        {
            // Logs and returns null for unknown IDs; with an empty table every key ends here.
            DebugEx.Error("Can't find value for given key " + key + " from MonomerBuff");
            return null;
        }

        return configs[key];
    }

    private void loadConfigFromDB()
    {
        List<List<string>> data = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "MonomerBuff");
        int num = data.Count;
        for (int i = 0; i < num; ++i)
        {
            if (data[i][0] == string.Empty)
            {
                return;
            }

            MonomerBuffConfig config = processConfigData(data[i]);
            // A duplicate ID makes Add throw, leaving the rows before it cached.
            configs.Add(config.ID, config);
        }
    }

    private MonomerBuffConfig processConfigData(List<string> configData)
    {
        MonomerBuffConfig config = new MonomerBuffConfig();

        try
        {
            // Each row has six cells in this order. A short row stops at the first missing cell,
            // is logged, and keeps 0 or null for the rest.
            config.ID = TypeFunc.GetIntFromString(configData[0]);
            config.StartEffect = configData[1];
            config.LifeTime = TypeFunc.GetIntFromString(configData[2]);
            config.Interval = TypeFunc.GetIntFromString(configData[3]);
            config.Resume = TypeFunc.GetIntFromString(configData[4]);
            config.AffectData = configData[5];
        }
        catch (Exception e)
        {
            Debug.LogError("config load exception: " + e.ToString());
        }

        return config;
    }
}
