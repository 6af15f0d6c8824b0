/*
 * Serves the main tutorial guides from the "MainGuide" table, read once and keyed by ID. Either
 * getter triggers the load, and each row becomes a MainGuideConfig of seven numbers. Rows link to
 * the next guide only through the NextMainGuide value, which is not checked against the table
 * here.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Lazily loaded, read-only view of the "MainGuide" design table, keyed by the ID column; the table is
/// read on first access only.
/// </summary>
public class MainGuideTable
{
    private Dictionary<int, MainGuideConfig> configs;

    public MainGuideTable()
    {
    }

    /// <summary>
    /// Returns the shared dictionary, so callers following NextMainGuide can look up each link in
    /// it.
    /// </summary>
    public Dictionary<int, MainGuideConfig> GetConfig()
    {
        if (configs == null)
        {
            // Created before loading, so a load that throws is not attempted again.
            configs = new Dictionary<int, MainGuideConfig>();
            loadConfigFromDB();
        }

        return configs;
    }

    public MainGuideConfig GetConfigByKey(int key)
    {
        if (configs == null)
        {
            configs = new Dictionary<int, MainGuideConfig>();
            loadConfigFromDB();
        }

        if (configs.ContainsKey(key) == false)
        {
            // An ID with no row gives null after the log, so callers walking NextMainGuide must
            // check the result.
            DebugEx.Error("Can't find value for given key " + key + " from MainGuide");
            return null;
        }

        return configs[key];
    }

    private void loadConfigFromDB()
    {
        List<List<string>> data = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "MainGuide");
        int num = data.Count;
        for (int i = 0; i < num; ++i)
        {
            // The first row whose key cell is empty ends the load.
            if (data[i][0] == string.Empty)
            {
                return;
            }

            MainGuideConfig config = processConfigData(data[i]);
            // Add throws on a repeated ID.
            configs.Add(config.ID, config);
        }
    }

    private MainGuideConfig processConfigData(List<string> configData)
    {
        MainGuideConfig config = new MainGuideConfig();

        try
        {
            // All seven columns are numeric and read by position.
            config.ID = TypeFunc.GetIntFromString(configData[0]);
            config.Type = TypeFunc.GetIntFromString(configData[1]);
            config.ActivaLevel = TypeFunc.GetIntFromString(configData[2]);
            config.DethLevel = TypeFunc.GetIntFromString(configData[3]);
            config.StartSubGuide = TypeFunc.GetIntFromString(configData[4]);
            config.EndSubGuide = TypeFunc.GetIntFromString(configData[5]);
            config.NextMainGuide = TypeFunc.GetIntFromString(configData[6]);
        }
        catch (Exception e)
        {
            // A short row is stored with the unread fields at 0; for example, six cells leave
            // NextMainGuide at 0.
            Debug.LogError("config load exception: " + e.ToString());
        }

        return config;
    }
}
