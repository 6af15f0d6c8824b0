/*
 * Reads the "Mine" table from the config database on first use and caches its rows as MineConfig
 * objects keyed by ID. Either getter triggers the load, loadConfigFromDB walks the rows, and
 * processConfigData maps cells to fields by position.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MineTable
{
    private Dictionary<int, MineConfig> configs;

    public MineTable()
    {
    }

    public Dictionary<int, MineConfig> GetConfig()
    {
        if (configs == null)
        {
            configs = new Dictionary<int, MineConfig>();
            loadConfigFromDB();
        }

        return configs;
    }

    public MineConfig GetConfigByKey(int key)
    {
        if (configs == null)
        {
            configs = new Dictionary<int, MineConfig>();
            loadConfigFromDB();
        }

        // A missing key is logged and returns null, so callers must check the result.
        if (configs.ContainsKey(key) == false)
        {
            DebugEx.Error("Can't find value for given key " + key + " from Mine");
            return null;
        }

        return configs[key];
    }

    private void loadConfigFromDB()
    {
        List<List<string>> data = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "Mine");
        int num = data.Count;
        for (int i = 0; i < num; ++i)
        {
            // Rows after the first one with an empty first cell are ignored.
            if (data[i][0] == string.Empty)
            {
                return;
            }

            MineConfig config = processConfigData(data[i]);
            configs.Add(config.ID, config);
        }
    }

    private MineConfig processConfigData(List<string> configData)
    {
        MineConfig config = new MineConfig();

        try
        {
            // A row needs five cells. If any step throws, the catch logs it and the later fields
            // keep their default of 0.
            config.ID = TypeFunc.GetIntFromString(configData[0]);
            config.ConsumeCurrency = TypeFunc.GetIntFromString(configData[1]);
            config.ConsumeNum = TypeFunc.GetIntFromString(configData[2]);
            config.UnitNum = TypeFunc.GetIntFromString(configData[3]);
            config.DropItem = TypeFunc.GetIntFromString(configData[4]);
        }
        catch (Exception e)
        {
            Debug.LogError("config load exception: " + e.ToString());
        }

        return config;
    }
}
