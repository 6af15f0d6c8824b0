/*
 * Loads the "MysteryShopList" config table once, when first needed, and keeps it as
 * MysteryShopListConfig objects keyed by ID. loadConfigFromDB reads the rows and processConfigData
 * parses each one by column index.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MysteryShopListTable
{
    private Dictionary<int, MysteryShopListConfig> configs;

    public MysteryShopListTable()
    {
    }

    public Dictionary<int, MysteryShopListConfig> GetConfig()
    {
        // Creating the dictionary before loading means a failed load is never retried.
        if (configs == null)
        {
            configs = new Dictionary<int, MysteryShopListConfig>();
            loadConfigFromDB();
        }

        return configs;
    }

    public MysteryShopListConfig GetConfigByKey(int key)
    {
        if (configs == null)
        {
            configs = new Dictionary<int, MysteryShopListConfig>();
            loadConfigFromDB();
        }

        if (configs.ContainsKey(key) == false)
        {
            // A missing key is logged, then null is returned.
            DebugEx.Error("Can't find value for given key " + key + " from MysteryShopList");
            return null;
        }

        return configs[key];
    }

    private void loadConfigFromDB()
    {
        List<List<string>> data = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "MysteryShopList");
        int num = data.Count;
        for (int i = 0; i < num; ++i)
        {
            // Rows after the first one with an empty first cell are not read.
            if (data[i][0] == string.Empty)
            {
                return;
            }

            MysteryShopListConfig config = processConfigData(data[i]);
            // Add rejects a repeated ID by throwing.
            configs.Add(config.ID, config);
        }
    }

    private MysteryShopListConfig processConfigData(List<string> configData)
    {
        MysteryShopListConfig config = new MysteryShopListConfig();

        try
        {
            // Each row has four cells. On a short row the catch logs the error and the config is
            // kept, with 0 in the fields not reached.
            config.ID = TypeFunc.GetIntFromString(configData[0]);
            config.ItemID = TypeFunc.GetIntFromString(configData[1]);
            config.CurrencyType = TypeFunc.GetIntFromString(configData[2]);
            config.Price = TypeFunc.GetIntFromString(configData[3]);
        }
        catch (Exception e)
        {
            Debug.LogError("config load exception: " + e.ToString());
        }

        return config;
    }
}
