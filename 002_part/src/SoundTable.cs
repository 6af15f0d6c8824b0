using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Lazily loaded, read-only view of the "Sound" design table, keyed by the ID column; the table is
/// read on first access only.
/// </summary>
public class SoundTable
{
    private Dictionary<int, SoundConfig> configs;

    public SoundTable()
    {
    }

    public Dictionary<int, SoundConfig> GetConfig()
    {
        if (configs == null)
        {
            configs = new Dictionary<int, SoundConfig>();
            loadConfigFromDB();
        }

        return configs;
    }

    public SoundConfig GetConfigByKey(int key)
    {
        if (configs == null)
        {
            configs = new Dictionary<int, SoundConfig>();
            loadConfigFromDB();
        }

        if (configs.ContainsKey(key) == false)
        {
            DebugEx.Error("Can't find value for given key " + key + " from Sound");
            return null;
        }

        return configs[key];
    }

    private void loadConfigFromDB()
    {
        List<List<string>> data = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "Sound");
        int num = data.Count;
        for (int i = 0; i < num; ++i)
        {
            // The first row whose key cell is empty ends the load.
            if (data[i][0] == string.Empty)
            {
                return;
            }

            SoundConfig config = processConfigData(data[i]);
            configs.Add(config.ID, config);
        }
    }

    private SoundConfig processConfigData(List<string> configData)
    {
        SoundConfig config = new SoundConfig();

        // A short or unparsable row is logged, and the partly filled record is still returned and
        // cached.
        try
        {
            config.ID = TypeFunc.GetIntFromString(configData[0]);
            config.SoundPath = configData[1];
        }
        catch (Exception e)
        {
            Debug.LogError("config load exception: " + e.ToString());
        }

        return config;
    }
}
