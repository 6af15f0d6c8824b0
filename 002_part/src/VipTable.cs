/*
 * Turns the Vip rows of the config database into VipConfig objects indexed by ID. Either getter
 * fills the dictionary on its first call through loadConfigFromDB, which converts each row with
 * processConfigData.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Lazily loaded, read-only view of the "Vip" design table, keyed by the ID column; the table is
/// read on first access only.
/// </summary>
public class VipTable
{
    private Dictionary<int, VipConfig> configs;

    public VipTable()
    {
    }

    public Dictionary<int, VipConfig> GetConfig()
    {
        if (configs == null)
        {
            // The dictionary is created before loading because loadConfigFromDB adds into it.
            // After that it is never reloaded, even if the load stopped early.
            configs = new Dictionary<int, VipConfig>();
            loadConfigFromDB();
        }

        return configs;
    }

    public VipConfig GetConfigByKey(int key)
    {
        if (configs == null)
        {
            configs = new Dictionary<int, VipConfig>();
            loadConfigFromDB();
        }

        // An unknown key is logged and yields null.
        if (configs.ContainsKey(key) == false)
        {
            DebugEx.Error("Can't find value for given key " + key + " from Vip");
            return null;
        }

        return configs[key];
    }

    private void loadConfigFromDB()
    {
        List<List<string>> data = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "Vip");
        int num = data.Count;
        for (int i = 0; i < num; ++i)
        {
            // The first row whose key cell is empty ends the load.
            if (data[i][0] == string.Empty)
            {
                return;
            }

            VipConfig config = processConfigData(data[i]);
            // A repeated ID makes Add throw, ending the load with the earlier rows kept.
            configs.Add(config.ID, config);
        }
    }

    private VipConfig processConfigData(List<string> configData)
    {
        VipConfig config = new VipConfig();

        // A column that throws is logged and the row is kept with the fields set before it; if
        // column 0 fails, ID stays 0 and the row is stored under key 0.
        try
        {
            config.ID = TypeFunc.GetIntFromString(configData[0]);
            config.FriendPraiseNum = TypeFunc.GetIntFromString(configData[1]);
            config.MaxNumOfFriends = TypeFunc.GetIntFromString(configData[2]);
            config.CrystalNeedded = TypeFunc.GetIntFromString(configData[3]);
        }
        catch (Exception e)
        {
            Debug.LogError("config load exception: " + e.ToString());
        }

        return config;
    }
}
