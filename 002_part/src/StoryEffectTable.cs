/*
 * Maps the "StoryEffect" table into StoryEffectConfig rows keyed by parsed ID, each with one
 * effect name. The dictionary is built by whichever getter runs first: it is created, then
 * loadConfigFromDB reads the rows through the shared DataBaseMG instance and passes each to
 * processConfigData; afterwards both getters only read it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Lazily loaded, read-only view of the "StoryEffect" design table, keyed by the ID column; the table is
/// read on first access only.
/// </summary>
public class StoryEffectTable
{
    private Dictionary<int, StoryEffectConfig> configs;

    public StoryEffectTable()
    {
    }

    public Dictionary<int, StoryEffectConfig> GetConfig()
    {
        if (configs == null)
        {
            configs = new Dictionary<int, StoryEffectConfig>();
            // Created before loading since the loader fills this field; if loading throws, the
            // rows so far stay and no reload follows.
            loadConfigFromDB();
        }

        return configs;
    }

    public StoryEffectConfig GetConfigByKey(int key)
    {
        if (configs == null)
        {
            configs = new Dictionary<int, StoryEffectConfig>();
            loadConfigFromDB();
        }

        if (configs.ContainsKey(key) == false)
        {
            // A missing ID is logged and returns null.
            DebugEx.Error("Can't find value for given key " + key + " from StoryEffect");
            return null;
        }

        return configs[key];
    }

    private void loadConfigFromDB()
    {
        List<List<string>> data = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "StoryEffect");
        int num = data.Count;
        for (int i = 0; i < num; ++i)
        {
            // The first row whose key cell is empty ends the load.
            if (data[i][0] == string.Empty)
            {
                return;
            }

            StoryEffectConfig config = processConfigData(data[i]);
            // Add throws when an ID repeats, which ends the load at that row.
            configs.Add(config.ID, config);
        }
    }

    private StoryEffectConfig processConfigData(List<string> configData)
    {
        StoryEffectConfig config = new StoryEffectConfig();

        try
        {
            // A non-int ID cell logs the error and leaves the row with ID 0 and no EffectName.
            config.ID = TypeFunc.GetIntFromString(configData[0]);
            config.EffectName = configData[1];
        }
        catch (Exception e)
        {
            Debug.LogError("config load exception: " + e.ToString());
        }

        return config;
    }
}
