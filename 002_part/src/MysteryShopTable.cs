/*
 * Serves the "MysteryShop" config table as MysteryShopConfig objects keyed by ID. It reads the
 * table from the config database the first time either getter runs and reuses the cache
 * afterwards.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MysteryShopTable
{
    private Dictionary<int, MysteryShopConfig> configs;

    public MysteryShopTable()
    {
    }

    public Dictionary<int, MysteryShopConfig> GetConfig()
    {
        if (configs == null)
        {
            configs = new Dictionary<int, MysteryShopConfig>();
            loadConfigFromDB();
        }

        return configs;
    }

    public MysteryShopConfig GetConfigByKey(int key)
    {
        if (configs == null)
        {
            configs = new Dictionary<int, MysteryShopConfig>();
            loadConfigFromDB();
        }

        if (configs.ContainsKey(key) == false)
        {
            // Unknown IDs are logged and yield null.
            DebugEx.Error("Can't find value for given key " + key + " from MysteryShop");
            return null;
        }

        return configs[key];
    }

    private void loadConfigFromDB()
    {
        List<List<string>> data = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "MysteryShop");
        int num = data.Count;
        for (int i = 0; i < num; ++i)
        {
            // The first row with an empty first cell ends the read.
            if (data[i][0] == string.Empty)
            {
                return;
            }

            MysteryShopConfig config = processConfigData(data[i]);
            // A duplicate ID makes Add throw, and the exception passes out through the getter.
            configs.Add(config.ID, config);
        }
    }

    private MysteryShopConfig processConfigData(List<string> configData)
    {
        MysteryShopConfig config = new MysteryShopConfig();

        try
        {
            config.ID = TypeFunc.GetIntFromString(configData[0]);
            // Cell 1 is kept as text, while cells 0 and 2 are parsed to ints. A failure is logged
            // and leaves the later fields at their defaults.
            config.ListID = configData[1];
            config.ShowType = TypeFunc.GetIntFromString(configData[2]);
        }
        catch (Exception e)
        {
            Debug.LogError("config load exception: " + e.ToString());
        }

        return config;
    }
}
