using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Lazily loaded, read-only view of the "Mail" design table, keyed by the ID column; the table is
/// read on first access only.
/// </summary>
public class MailTable
{
    private Dictionary<int, MailConfig> configs;

    public MailTable()
    {
    }

    public Dictionary<int, MailConfig> GetConfig()
    {
        if (configs == null)
        {
            configs = new Dictionary<int, MailConfig>();
            loadConfigFromDB();
        }

        return configs;
    }

    public MailConfig GetConfigByKey(int key)
    {
        if (configs == null)
        {
            configs = new Dictionary<int, MailConfig>();
            loadConfigFromDB();
        }

        if (configs.ContainsKey(key) == false)
        {
            DebugEx.Error("Can't find value for given key " + key + " from Mail");
            return null;
        }

        return configs[key];
    }

    private void loadConfigFromDB()
    {
        List<List<string>> data = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "Mail");
        int num = data.Count;
        for (int i = 0; i < num; ++i)
        {
            // The first row whose key cell is empty ends the load.
            if (data[i][0] == string.Empty)
            {
                return;
            }

            MailConfig config = processConfigData(data[i]);
            configs.Add(config.ID, config);
        }
    }

    private MailConfig processConfigData(List<string> configData)
    {
        MailConfig config = new MailConfig();

        // A short or unparsable row is logged, and the partly filled record is still returned and
        // cached.
        try
        {
            config.ID = TypeFunc.GetIntFromString(configData[0]);
            config.Type = TypeFunc.GetIntFromString(configData[1]);
        }
        catch (Exception e)
        {
            Debug.LogError("config load exception: " + e.ToString());
        }

        return config;
    }
}
