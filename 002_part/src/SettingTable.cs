using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Lazily loaded, read-only view of the "Setting" design table, keyed by the Key column; the table is
/// read on first access only.
/// </summary>
public class SettingTable
{
    private Dictionary<string, SettingConfig> configs;

    public SettingTable()
    {
    }

    public Dictionary<string, SettingConfig> GetConfig()
    {
        if (configs == null)
        {
            configs = new Dictionary<string, SettingConfig>();
            loadConfigFromDB();
        }

        return configs;
    }

    public SettingConfig GetConfigByKey(string key)
    {
        if (configs == null)
        {
            configs = new Dictionary<string, SettingConfig>();
            loadConfigFromDB();
        }

        if (configs.ContainsKey(key) == false)
        {
            DebugEx.Error("Can't find value for given key " + key + " from Setting");
            return null;
        }

        return configs[key];
    }

    private void loadConfigFromDB()
    {
        List<List<string>> data = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "Setting");
        int num = data.Count;
        for (int i = 0; i < num; ++i)
        {
            // The first row whose key cell is empty ends the load.
            if (data[i][0] == string.Empty)
            {
                return;
            }

            SettingConfig config = processConfigData(data[i]);
            configs.Add(config.Key, config);
        }
    }

    private SettingConfig processConfigData(List<string> configData)
    {
        SettingConfig config = new SettingConfig();

        // A short or unparsable row is logged, and the partly filled record is still returned and
        // cached.
        try
        {
            config.Key = configData[0];
            config.Value = configData[1];
        }
        catch (Exception e)
        {
            Debug.LogError("config load exception: " + e.ToString());
        }

        return config;
    }
}
