/*
 * Gives lookups by ID into the "SkillPreLoad" table, where each row holds three bind-effect and
 * two fly-effect ints. The first call to GetConfig or GetConfigByKey creates the dictionary and
 * calls loadConfigFromDB, which fetches all rows through DataBaseMG and turns each into a
 * SkillPreLoadConfig with processConfigData until a row's key cell is empty.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Lazily loaded, read-only view of the "SkillPreLoad" design table, keyed by the ID column; the table is
/// read on first access only.
/// </summary>
public class SkillPreLoadTable
{
    private Dictionary<int, SkillPreLoadConfig> configs;

    public SkillPreLoadTable()
    {
    }

    public Dictionary<int, SkillPreLoadConfig> GetConfig()
    {
        if (configs == null)
        {
            // Set first because loadConfigFromDB adds rows into this field.
            configs = new Dictionary<int, SkillPreLoadConfig>();
            loadConfigFromDB();
        }

        return configs;
    }

    public SkillPreLoadConfig GetConfigByKey(int key)
    {
        if (configs == null)
        {
            configs = new Dictionary<int, SkillPreLoadConfig>();
            loadConfigFromDB();
        }

        if (configs.ContainsKey(key) == false)
        {
            // An ID not loaded is logged and yields null instead of throwing.
            DebugEx.Error("Can't find value for given key " + key + " from SkillPreLoad");
            return null;
        }

        return configs[key];
    }

    private void loadConfigFromDB()
    {
        List<List<string>> data = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "SkillPreLoad");
        int num = data.Count;
        for (int i = 0; i < num; ++i)
        {
            // The first row whose key cell is empty ends the load.
            if (data[i][0] == string.Empty)
            {
                return;
            }

            SkillPreLoadConfig config = processConfigData(data[i]);
            // Two rows with the same ID make Add throw, so loading ends at the second one.
            configs.Add(config.ID, config);
        }
    }

    private SkillPreLoadConfig processConfigData(List<string> configData)
    {
        SkillPreLoadConfig config = new SkillPreLoadConfig();

        try
        {
            // Every cell is parsed as an int in order: the row "3","10","11","12","20","21" gives
            // ID 3, BindEffect1 10, BindEffect2 11, BindEffect3 12, FlyEffect1 20 and FlyEffect2
            // 21. An empty or non-numeric cell throws, and each field after it stays 0.
            config.ID = TypeFunc.GetIntFromString(configData[0]);
            config.BindEffect1 = TypeFunc.GetIntFromString(configData[1]);
            config.BindEffect2 = TypeFunc.GetIntFromString(configData[2]);
            config.BindEffect3 = TypeFunc.GetIntFromString(configData[3]);
            config.FlyEffect1 = TypeFunc.GetIntFromString(configData[4]);
            config.FlyEffect2 = TypeFunc.GetIntFromString(configData[5]);
        }
        catch (Exception e)
        {
            Debug.LogError("config load exception: " + e.ToString());
        }

        return config;
    }
}
