/*
 * Lazily reads the "MonsterKill" config table into a dictionary of MonsterKillConfig keyed by ID.
 * The first call to either getter loads it and later calls reuse it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MonsterKillTable
{
    private Dictionary<int, MonsterKillConfig> configs;

    public MonsterKillTable()
    {
    }

    public Dictionary<int, MonsterKillConfig> GetConfig()
    {
        if (configs == null)
        {
            configs = new Dictionary<int, MonsterKillConfig>();
            loadConfigFromDB();
        }

        // Returns the cached dictionary itself, not a copy.
        return configs;
    }

    public MonsterKillConfig GetConfigByKey(int key)
    {
        if (configs == null)
        {
            configs = new Dictionary<int, MonsterKillConfig>();
            loadConfigFromDB();
        }

        if (configs.ContainsKey(key) == false)
        {
            // Logs and returns null when the ID is absent.
            DebugEx.Error("Can't find value for given key " + key + " from MonsterKill");
            return null;
        }

        return configs[key];
    }

    private void loadConfigFromDB()
    {
        List<List<string>> data = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "MonsterKill");
        int num = data.Count;
        for (int i = 0; i < num; ++i)
        {
            if (data[i][0] == string.Empty)
            {
                // Stops at the first row with an empty first cell.
                return;
            }

            MonsterKillConfig config = processConfigData(data[i]);
            // A duplicate ID throws here and stops the load, keeping the earlier rows.
            configs.Add(config.ID, config);
        }
    }

    private MonsterKillConfig processConfigData(List<string> configData)
    {
        MonsterKillConfig config = new MonsterKillConfig();

        try
        {
            // Each row has three cells; a failure is logged and the remaining fields stay 0.
            config.ID = TypeFunc.GetIntFromString(configData[0]);
            config.MonsterKill = TypeFunc.GetIntFromString(configData[1]);
            config.KillReward = TypeFunc.GetIntFromString(configData[2]);
        }
        catch (Exception e)
        {
            Debug.LogError("config load exception: " + e.ToString());
        }

        return config;
    }
}
