/*
 * Reads the EventBase table into EventTalkConfig rows on first use, filed by ID. loadConfigFromDB
 * takes the tab-split rows from DataBaseMG, and processConfigData fills only ID, iParameter1 and
 * strParameter1, from the first three cells. The dictionary is built once and shared by both
 * getters.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Lazily loaded, read-only view of the "EventBase" design table, keyed by the ID column; the table is
/// read on first access only.
/// </summary>
public class EventBaseTable
{
    /// <summary>
    /// Holds EventTalkConfig rows, not plain EventBaseConfig.
    /// </summary>
    private Dictionary<int, EventTalkConfig> configs;

    public EventBaseTable()
    {
    }

    public Dictionary<int, EventTalkConfig> GetConfig()
    {
        if (configs == null)
        {
            configs = new Dictionary<int, EventTalkConfig>();
            loadConfigFromDB();
        }

        return configs;
    }

    public EventTalkConfig GetConfigByKey(int key)
    {
        if (configs == null)
        {
            configs = new Dictionary<int, EventTalkConfig>();
            loadConfigFromDB();
        }

        if (configs.ContainsKey(key) == false)
        {
            DebugEx.Error("Can't find value for given key " + key + " from EventBase");
            // A missing ID is logged and gives null.
            return null;
        }

        return configs[key];
    }

    private void loadConfigFromDB()
    {
        List<List<string>> data = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "EventBase");
        int num = data.Count;
        for (int i = 0; i < num; ++i)
        {
            // The first row whose key cell is empty ends the load.
            if (data[i][0] == string.Empty)
            {
                return;
            }

            EventTalkConfig config = processConfigData(data[i]);
            // A repeated ID makes Add throw and ends the load, keeping the earlier rows.
            configs.Add(config.ID, config);
        }
    }

    private EventTalkConfig processConfigData(List<string> configData)
    {
        EventTalkConfig config = new EventTalkConfig();

        try
        {
            config.ID = TypeFunc.GetIntFromString(configData[0]);
            config.iParameter1 = TypeFunc.GetIntFromString(configData[1]);
            // iParameter2 and iParameter3 are never set here, so they stay 0 for every row.
            config.strParameter1 = configData[2];
        }
        catch (Exception e)
        {
            // A short row, for example one of two cells, is logged and still added with
            // strParameter1 null.
            Debug.LogError("config load exception: " + e.ToString());
        }

        return config;
    }
}
