/*
 * Loads the "MonsterDrop" table from the config database on first access and caches it as
 * MonsterDropConfig objects by ID. GetConfig returns the whole cache and GetConfigByKey returns
 * one entry.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MonsterDropTable
{
    /// <summary>
    /// Created just before loading, so a non-null value means a load was started, not that it
    /// finished.
    /// </summary>
    private Dictionary<int, MonsterDropConfig> configs;

    public MonsterDropTable()
    {
    }

    public Dictionary<int, MonsterDropConfig> GetConfig()
    {
        if (configs == null)
        {
            configs = new Dictionary<int, MonsterDropConfig>();
            loadConfigFromDB();
        }

        return configs;
    }

    public MonsterDropConfig GetConfigByKey(int key)
    {
        if (configs == null)
        {
            configs = new Dictionary<int, MonsterDropConfig>();
            loadConfigFromDB();
        }

        if (configs.ContainsKey(key) == false)
        {
            // A missing ID gives a logged error and a null result.
            DebugEx.Error("Can't find value for given key " + key + " from MonsterDrop");
            return null;
        }

        return configs[key];
    }

    private void loadConfigFromDB()
    {
        List<List<string>> data = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "MonsterDrop");
        int num = data.Count;
        for (int i = 0; i < num; ++i)
        {
            // An empty first cell ends the load; any rows after it are skipped.
            if (data[i][0] == string.Empty)
            {
                return;
            }

            MonsterDropConfig config = processConfigData(data[i]);
            configs.Add(config.ID, config);
        }
    }

    private MonsterDropConfig processConfigData(List<string> configData)
    {
        MonsterDropConfig config = new MonsterDropConfig();

        try
        {
            // Each row needs nine cells, and cells 2 to 6 are kept as text. If a cell is missing,
            // the exception is logged, that field and the later ones keep 0 or null, and the row
            // is still added.
            config.ID = TypeFunc.GetIntFromString(configData[0]);
            config.ItemType = TypeFunc.GetIntFromString(configData[1]);
            config.ItemIconAtlas = configData[2];
            config.ItemIconName = configData[3];
            config.ItemName = configData[4];
            config.ItemDesc = configData[5];
            config.ItemRange = configData[6];
            config.TriggerType = TypeFunc.GetIntFromString(configData[7]);
            config.ItemEffect = TypeFunc.GetIntFromString(configData[8]);
        }
        catch (Exception e)
        {
            Debug.LogError("config load exception: " + e.ToString());
        }

        return config;
    }
}
