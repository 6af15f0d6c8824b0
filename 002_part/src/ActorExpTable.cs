/*
 * Provides the exp each hero level needs, from the ActorExp table, loaded into a dictionary on
 * first use. loadConfigFromDB walks the tab-split rows from DataBaseMG, and processConfigData
 * parses each row's two cells as ints, the key and then the exp. Both getters read the same
 * dictionary, and it is set before loading, so the file is read at most once per instance.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Lazily loaded, read-only view of the "ActorExp" design table, keyed by the ID column; the table is
/// read on first access only.
/// </summary>
public class ActorExpTable
{
    private Dictionary<int, ActorExpConfig> configs;

    public ActorExpTable()
    {
    }

    public Dictionary<int, ActorExpConfig> GetConfig()
    {
        if (configs == null)
        {
            configs = new Dictionary<int, ActorExpConfig>();
            loadConfigFromDB();
        }

        return configs;
    }

    /// <summary>
    /// Keys are 110000000 plus the level, so level 5 is looked up as 110000005.
    /// </summary>
    public ActorExpConfig GetConfigByKey(int key)
    {
        if (configs == null)
        {
            configs = new Dictionary<int, ActorExpConfig>();
            loadConfigFromDB();
        }

        if (configs.ContainsKey(key) == false)
        {
            DebugEx.Error("Can't find value for given key " + key + " from ActorExp");
            // A level that is not in the table gives null after logging.
            return null;
        }

        return configs[key];
    }

    private void loadConfigFromDB()
    {
        List<List<string>> data = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "ActorExp");
        int num = data.Count;
        for (int i = 0; i < num; ++i)
        {
            // The first row whose key cell is empty ends the load.
            if (data[i][0] == string.Empty)
            {
                return;
            }

            ActorExpConfig config = processConfigData(data[i]);
            // A repeated ID throws from Add and ends the load, keeping the earlier rows.
            configs.Add(config.ID, config);
        }
    }

    private ActorExpConfig processConfigData(List<string> configData)
    {
        ActorExpConfig config = new ActorExpConfig();

        try
        {
            config.ID = TypeFunc.GetIntFromString(configData[0]);
            config.LevelExp = TypeFunc.GetIntFromString(configData[1]);
        }
        catch (Exception e)
        {
            // If the second cell is missing, the index error is logged and LevelExp stays 0 for
            // that row.
            Debug.LogError("config load exception: " + e.ToString());
        }

        return config;
    }
}
