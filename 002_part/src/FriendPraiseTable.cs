/*
 * Loads the FriendPraise table into FriendPraiseConfig rows on first use. loadConfigFromDB reads
 * every line through DataBaseMG, and processConfigData parses ID and NeedNum as ints and keeps
 * NeedVIp as raw text. Both getters share the one dictionary, which is filled once per instance.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Lazily loaded, read-only view of the "FriendPraise" design table, keyed by the ID column; the table is
/// read on first access only.
/// </summary>
public class FriendPraiseTable
{
    private Dictionary<int, FriendPraiseConfig> configs;

    public FriendPraiseTable()
    {
    }

    public Dictionary<int, FriendPraiseConfig> GetConfig()
    {
        if (configs == null)
        {
            configs = new Dictionary<int, FriendPraiseConfig>();
            // configs is set before loading because loadConfigFromDB adds straight into it. If the
            // load throws, configs stays non-null and the file is not read again.
            loadConfigFromDB();
        }

        return configs;
    }

    public FriendPraiseConfig GetConfigByKey(int key)
    {
        if (configs == null)
        {
            configs = new Dictionary<int, FriendPraiseConfig>();
            loadConfigFromDB();
        }

        if (configs.ContainsKey(key) == false)
        {
            DebugEx.Error("Can't find value for given key " + key + " from FriendPraise");
            // A missing key gives null, after an error log.
            return null;
        }

        return configs[key];
    }

    private void loadConfigFromDB()
    {
        List<List<string>> data = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "FriendPraise");
        int num = data.Count;
        for (int i = 0; i < num; ++i)
        {
            // The first row whose key cell is empty ends the load.
            if (data[i][0] == string.Empty)
            {
                // A blank line is read as one empty cell, so it stops the load.
                return;
            }

            FriendPraiseConfig config = processConfigData(data[i]);
            // Add throws if two rows share an ID.
            configs.Add(config.ID, config);
        }
    }

    private FriendPraiseConfig processConfigData(List<string> configData)
    {
        FriendPraiseConfig config = new FriendPraiseConfig();

        try
        {
            config.ID = TypeFunc.GetIntFromString(configData[0]);
            config.NeedNum = TypeFunc.GetIntFromString(configData[1]);
            // NeedVIp is left as text; a two-cell row leaves it null after the logged error.
            config.NeedVIp = configData[2];
        }
        catch (Exception e)
        {
            Debug.LogError("config load exception: " + e.ToString());
        }

        return config;
    }
}
