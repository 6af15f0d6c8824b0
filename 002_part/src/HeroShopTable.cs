/*
 * Loads the HeroShop table into a dictionary on first use, linking each shop id to an ActorCommon
 * hero id. loadConfigFromDB reads the rows through DataBaseMG, processConfigData parses both cells
 * as ints, and the pair is filed under ID. Both getters use the one dictionary, which is loaded
 * once per instance.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Lazily loaded, read-only view of the "HeroShop" design table, keyed by the ID column; the table is
/// read on first access only.
/// </summary>
public class HeroShopTable
{
    private Dictionary<int, HeroShopConfig> configs;

    public HeroShopTable()
    {
    }

    public Dictionary<int, HeroShopConfig> GetConfig()
    {
        if (configs == null)
        {
            configs = new Dictionary<int, HeroShopConfig>();
            // Set before the load, so a load that throws still leaves it non-null and it is not
            // retried.
            loadConfigFromDB();
        }

        return configs;
    }

    public HeroShopConfig GetConfigByKey(int key)
    {
        if (configs == null)
        {
            configs = new Dictionary<int, HeroShopConfig>();
            loadConfigFromDB();
        }

        if (configs.ContainsKey(key) == false)
        {
            DebugEx.Error("Can't find value for given key " + key + " from HeroShop");
            // A missing key gives null, so callers must check the result.
            return null;
        }

        return configs[key];
    }

    private void loadConfigFromDB()
    {
        List<List<string>> data = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "HeroShop");
        int num = data.Count;
        for (int i = 0; i < num; ++i)
        {
            // The first row whose key cell is empty ends the load.
            if (data[i][0] == string.Empty)
            {
                return;
            }

            HeroShopConfig config = processConfigData(data[i]);
            // Add throws on a repeated ID, ending the load with the earlier rows kept.
            configs.Add(config.ID, config);
        }
    }

    private HeroShopConfig processConfigData(List<string> configData)
    {
        HeroShopConfig config = new HeroShopConfig();

        try
        {
            config.ID = TypeFunc.GetIntFromString(configData[0]);
            // A one-cell row logs the index error and keeps ActorHeroID at 0.
            config.ActorHeroID = TypeFunc.GetIntFromString(configData[1]);
        }
        catch (Exception e)
        {
            Debug.LogError("config load exception: " + e.ToString());
        }

        return config;
    }
}
