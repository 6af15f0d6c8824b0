/*
 * Builds the ActiveSkill lookup from the tab-split rows that DataBaseMG returns. The first call to
 * either public getter fills configs: loadConfigFromDB walks the rows, and processConfigData turns
 * each row into an ActiveSkillConfig that is added under its ID. Once set, the dictionary is never
 * rebuilt, so a load that stops part way stays as far as it got.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Lazily loaded, read-only view of the "ActiveSkill" design table, keyed by the ID column; the table is
/// read on first access only.
/// </summary>
public class ActiveSkillTable
{
    private Dictionary<int, ActiveSkillConfig> configs;

    public ActiveSkillTable()
    {
    }

    public Dictionary<int, ActiveSkillConfig> GetConfig()
    {
        if (configs == null)
        {
            configs = new Dictionary<int, ActiveSkillConfig>();
            // configs is assigned before the load because loadConfigFromDB adds straight into it.
            loadConfigFromDB();
        }

        return configs;
    }

    public ActiveSkillConfig GetConfigByKey(int key)
    {
        if (configs == null)
        {
            configs = new Dictionary<int, ActiveSkillConfig>();
            loadConfigFromDB();
        }

        if (configs.ContainsKey(key) == false)
        {
            DebugEx.Error("Can't find value for given key " + key + " from ActiveSkill");
            // A missing key is logged and gives null, so callers must check the result.
            return null;
        }

        return configs[key];
    }

    private void loadConfigFromDB()
    {
        List<List<string>> data = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "ActiveSkill");
        int num = data.Count;
        for (int i = 0; i < num; ++i)
        {
            // The first row whose key cell is empty ends the load.
            if (data[i][0] == string.Empty)
            {
                // A blank line in the file splits into one empty cell, so it also stops the load
                // and later lines are never read.
                return;
            }

            ActiveSkillConfig config = processConfigData(data[i]);
            // Add throws on a repeated ID, which ends the load and keeps the earlier rows.
            configs.Add(config.ID, config);
        }
    }

    private ActiveSkillConfig processConfigData(List<string> configData)
    {
        ActiveSkillConfig config = new ActiveSkillConfig();

        try
        {
            config.ID = TypeFunc.GetIntFromString(configData[0]);
            config.StartEffect = configData[1];
            config.HitEffect = configData[2];
            config.FlyEffect = configData[3];
        }
        catch (Exception e)
        {
            // A row with only three cells fills ID, StartEffect and HitEffect, logs the index
            // error here, and is still added with FlyEffect null.
            Debug.LogError("config load exception: " + e.ToString());
        }

        return config;
    }
}
