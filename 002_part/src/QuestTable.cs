using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Lazily loaded, read-only view of the "Quest" design table, keyed by the ID column; the table is
/// read on first access only.
/// </summary>
public class QuestTable
{
    private Dictionary<int, QuestConfig> configs;

    public QuestTable()
    {
    }

    public Dictionary<int, QuestConfig> GetConfig()
    {
        if (configs == null)
        {
            configs = new Dictionary<int, QuestConfig>();
            loadConfigFromDB();
        }

        return configs;
    }

    public QuestConfig GetConfigByKey(int key)
    {
        if (configs == null)
        {
            configs = new Dictionary<int, QuestConfig>();
            loadConfigFromDB();
        }

        if (configs.ContainsKey(key) == false)
        {
            DebugEx.Error("Can't find value for given key " + key + " from Quest");
            return null;
        }

        return configs[key];
    }

    private void loadConfigFromDB()
    {
        List<List<string>> data = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "Quest");
        int num = data.Count;
        for (int i = 0; i < num; ++i)
        {
            // The first row whose key cell is empty ends the load.
            if (data[i][0] == string.Empty)
            {
                return;
            }

            QuestConfig config = processConfigData(data[i]);
            configs.Add(config.ID, config);
        }
    }

    private QuestConfig processConfigData(List<string> configData)
    {
        QuestConfig config = new QuestConfig();

        // A short or unparsable row is logged, and the partly filled record is still returned and
        // cached.
        try
        {
            config.ID = TypeFunc.GetIntFromString(configData[0]);
            config.UnlockGameEventID = TypeFunc.GetIntFromString(configData[1]);
        }
        catch (Exception e)
        {
            Debug.LogError("config load exception: " + e.ToString());
        }

        return config;
    }
}
