using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Lazily loaded, read-only view of the "KeyWord" design table, keyed by the ID column; the table is
/// read on first access only.
/// </summary>
public class KeyWordTable
{
    private Dictionary<int, KeyWordConfig> configs;

    public KeyWordTable()
    {
    }

    public Dictionary<int, KeyWordConfig> GetConfig()
    {
        if (configs == null)
        {
            configs = new Dictionary<int, KeyWordConfig>();
            loadConfigFromDB();
        }

        return configs;
    }

    public KeyWordConfig GetConfigByKey(int key)
    {
        if (configs == null)
        {
            configs = new Dictionary<int, KeyWordConfig>();
            loadConfigFromDB();
        }

        if (configs.ContainsKey(key) == false)
        {
            DebugEx.Error("Can't find value for given key " + key + " from KeyWord");
            return null;
        }

        return configs[key];
    }

    private void loadConfigFromDB()
    {
        List<List<string>> data = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "KeyWord");
        int num = data.Count;
        for (int i = 0; i < num; ++i)
        {
            // The first row whose key cell is empty ends the load.
            if (data[i][0] == string.Empty)
            {
                return;
            }

            KeyWordConfig config = processConfigData(data[i]);
            configs.Add(config.ID, config);
        }
    }

    private KeyWordConfig processConfigData(List<string> configData)
    {
        KeyWordConfig config = new KeyWordConfig();

        // A short or unparsable row is logged, and the partly filled record is still returned and
        // cached.
        try
        {
            config.ID = TypeFunc.GetIntFromString(configData[0]);
            config.KeyWord = configData[1];
        }
        catch (Exception e)
        {
            Debug.LogError("config load exception: " + e.ToString());
        }

        return config;
    }
}
