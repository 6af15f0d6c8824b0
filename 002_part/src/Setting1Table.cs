/*
 * Loads the "Setting1" table once into a dictionary keyed by each row's first cell as text, with
 * the second cell parsed as an int Value. The first call to either getter creates the dictionary
 * and fills it via loadConfigFromDB, which reads rows through the shared DataBaseMG instance and
 * hands each to processConfigData; later calls reuse it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Lazily loaded, read-only view of the "Setting1" design table, keyed by the Key column; the table is
/// read on first access only.
/// </summary>
public class Setting1Table
{
    /// <summary>
    /// Uses the default string comparer, so keys match exactly and case-sensitively.
    /// </summary>
    private Dictionary<string, Setting1Config> configs;

    public Setting1Table()
    {
    }

    public Dictionary<string, Setting1Config> GetConfig()
    {
        if (configs == null)
        {
            configs = new Dictionary<string, Setting1Config>();
            loadConfigFromDB();
        }

        return configs;
    }

    public Setting1Config GetConfigByKey(string key)
    {
        if (configs == null)
        {
            configs = new Dictionary<string, Setting1Config>();
            loadConfigFromDB();
        }

        if (configs.ContainsKey(key) == false)
        {
            // A key that is not in the table is logged and yields null.
            DebugEx.Error("Can't find value for given key " + key + " from Setting1");
            return null;
        }

        return configs[key];
    }

    private void loadConfigFromDB()
    {
        List<List<string>> data = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "Setting1");
        int num = data.Count;
        for (int i = 0; i < num; ++i)
        {
            // The first row whose key cell is empty ends the load.
            if (data[i][0] == string.Empty)
            {
                return;
            }

            Setting1Config config = processConfigData(data[i]);
            // Two rows with the same key text make Add throw, ending the load there.
            configs.Add(config.Key, config);
        }
    }

    private Setting1Config processConfigData(List<string> configData)
    {
        Setting1Config config = new Setting1Config();

        try
        {
            config.Key = configData[0];
            // "30" gives 30; a cell that is not an int logs the error, keeps the Key and leaves
            // Value at 0.
            config.Value = TypeFunc.GetIntFromString(configData[1]);
        }
        catch (Exception e)
        {
            Debug.LogError("config load exception: " + e.ToString());
        }

        return config;
    }
}
