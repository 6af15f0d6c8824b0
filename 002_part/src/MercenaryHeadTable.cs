/*
 * Provides the hero portrait entries of the "MercenaryHead" table, read once and keyed by ID. The
 * first getter call creates the dictionary and loads, through processConfigData, every row before
 * the first empty key cell. Later calls reuse the same dictionary.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Lazily loaded, read-only view of the "MercenaryHead" design table, keyed by the ID column; the table is
/// read on first access only.
/// </summary>
public class MercenaryHeadTable
{
    private Dictionary<int, MercenaryHeadConfig> configs;

    public MercenaryHeadTable()
    {
    }

    /// <summary>
    /// Returns the cached dictionary itself.
    /// </summary>
    public Dictionary<int, MercenaryHeadConfig> GetConfig()
    {
        if (configs == null)
        {
            // Created before the read, so a load that throws is not retried.
            configs = new Dictionary<int, MercenaryHeadConfig>();
            loadConfigFromDB();
        }

        return configs;
    }

    public MercenaryHeadConfig GetConfigByKey(int key)
    {
        if (configs == null)
        {
            configs = new Dictionary<int, MercenaryHeadConfig>();
            loadConfigFromDB();
        }

        if (configs.ContainsKey(key) == false)
        {
            // Unknown IDs give null after the log.
            DebugEx.Error("Can't find value for given key " + key + " from MercenaryHead");
            return null;
        }

        return configs[key];
    }

    private void loadConfigFromDB()
    {
        List<List<string>> data = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "MercenaryHead");
        int num = data.Count;
        for (int i = 0; i < num; ++i)
        {
            // The first row whose key cell is empty ends the load.
            if (data[i][0] == string.Empty)
            {
                return;
            }

            MercenaryHeadConfig config = processConfigData(data[i]);
            // Add throws if an ID repeats.
            configs.Add(config.ID, config);
        }
    }

    private MercenaryHeadConfig processConfigData(List<string> configData)
    {
        MercenaryHeadConfig config = new MercenaryHeadConfig();

        try
        {
            config.ID = TypeFunc.GetIntFromString(configData[0]);
            // Here the icon name is column 1 and the atlas column 2, the reverse of the Item and
            // ItemJump tables.
            config.ImageIcon = configData[1];
            config.ImageAtlas = configData[2];
            config.Quality = TypeFunc.GetIntFromString(configData[3]);
        }
        catch (Exception e)
        {
            // A row of three cells lands here and is stored with Quality at 0.
            Debug.LogError("config load exception: " + e.ToString());
        }

        return config;
    }
}
