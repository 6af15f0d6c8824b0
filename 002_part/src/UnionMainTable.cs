/*
 * Turns the UnionMain rows of the config database into UnionMainConfig objects indexed by ID. Both
 * getters build the dictionary on their first call through loadConfigFromDB, which passes each row
 * to processConfigData.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Lazily loaded, read-only view of the "UnionMain" design table, keyed by the ID column; the table is
/// read on first access only.
/// </summary>
public class UnionMainTable
{
    private Dictionary<int, UnionMainConfig> configs;

    public UnionMainTable()
    {
    }

    public Dictionary<int, UnionMainConfig> GetConfig()
    {
        if (configs == null)
        {
            // The dictionary is made before loading because loadConfigFromDB adds into it. Once it
            // is non-null it is never reloaded.
            configs = new Dictionary<int, UnionMainConfig>();
            loadConfigFromDB();
        }

        return configs;
    }

    public UnionMainConfig GetConfigByKey(int key)
    {
        if (configs == null)
        {
            configs = new Dictionary<int, UnionMainConfig>();
            loadConfigFromDB();
        }

        // A missing key is logged and gives null, so callers must check the result.
        if (configs.ContainsKey(key) == false)
        {
            DebugEx.Error("Can't find value for given key " + key + " from UnionMain");
            return null;
        }

        return configs[key];
    }

    private void loadConfigFromDB()
    {
        List<List<string>> data = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "UnionMain");
        int num = data.Count;
        for (int i = 0; i < num; ++i)
        {
            // The first row whose key cell is empty ends the load.
            if (data[i][0] == string.Empty)
            {
                return;
            }

            UnionMainConfig config = processConfigData(data[i]);
            // A repeated ID makes Add throw, which stops the load and keeps the rows added before
            // it.
            configs.Add(config.ID, config);
        }
    }

    private UnionMainConfig processConfigData(List<string> configData)
    {
        UnionMainConfig config = new UnionMainConfig();

        // If reading a column throws, the error is logged and the row is still returned with the
        // fields set so far; a failure on column 2 leaves MaxMember at 0.
        try
        {
            config.ID = TypeFunc.GetIntFromString(configData[0]);
            config.UnionExp = TypeFunc.GetIntFromString(configData[1]);
            config.MaxMember = TypeFunc.GetIntFromString(configData[2]);
        }
        catch (Exception e)
        {
            Debug.LogError("config load exception: " + e.ToString());
        }

        return config;
    }
}
