/*
 * Maps each platform name to its server address, port and share settings, read once from the
 * "IPConfig" table in the config database. Either public getter triggers the load on first use.
 * loadConfigFromDB walks the rows and hands each one to processConfigData, which turns the cells
 * into an IPConfigConfig.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Lazily loaded, read-only view of the "IPConfig" design table, keyed by the Platform column; the table is
/// read on first access only.
/// </summary>
public class IPConfigTable
{
    /// <summary>
    /// Stays null until the first access. Lookups use the default string comparer, so they are
    /// case-sensitive on the exact Platform text.
    /// </summary>
    private Dictionary<string, IPConfigConfig> configs;

    public IPConfigTable()
    {
    }

    /// <summary>
    /// Returns the live dictionary, not a copy, so any change a caller makes is also seen by
    /// GetConfigByKey.
    /// </summary>
    public Dictionary<string, IPConfigConfig> GetConfig()
    {
        if (configs == null)
        {
            // The dictionary is created before the read. If the load throws partway, it is still
            // non-null, so no later call reads the table again.
            configs = new Dictionary<string, IPConfigConfig>();
            loadConfigFromDB();
        }

        return configs;
    }

    public IPConfigConfig GetConfigByKey(string key)
    {
        if (configs == null)
        {
            configs = new Dictionary<string, IPConfigConfig>();
            loadConfigFromDB();
        }

        if (configs.ContainsKey(key) == false)
        {
            // Callers get null for an unknown platform and must check for it.
            DebugEx.Error("Can't find value for given key " + key + " from IPConfig");
            return null;
        }

        return configs[key];
    }

    private void loadConfigFromDB()
    {
        List<List<string>> data = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "IPConfig");
        int num = data.Count;
        for (int i = 0; i < num; ++i)
        {
            // The first row whose key cell is empty ends the load.
            if (data[i][0] == string.Empty)
            {
                return;
            }

            IPConfigConfig config = processConfigData(data[i]);
            // Add throws on a second row with the same Platform. That ends the load, and the
            // earlier rows stay in place.
            configs.Add(config.Platform, config);
        }
    }

    private IPConfigConfig processConfigData(List<string> configData)
    {
        IPConfigConfig config = new IPConfigConfig();

        try
        {
            config.Platform = configData[0];
            config.PID = configData[1];
            config.IP = configData[2];
            // Port is the only numeric column; the rest are kept as raw text.
            config.Port = TypeFunc.GetIntFromString(configData[3]);
            config.FacebookFanPage = configData[4];
            config.FBShareLink = configData[5];
            config.FBSharePicLink = configData[6];
        }
        catch (Exception e)
        {
            // A row with fewer than seven cells lands here. The fields not yet reached stay null
            // or 0, and the partial row is still stored.
            Debug.LogError("config load exception: " + e.ToString());
        }

        return config;
    }
}
