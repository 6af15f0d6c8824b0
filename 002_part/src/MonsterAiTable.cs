/*
 * Caches the "MonsterAi" config table as MonsterAiConfig objects keyed by ID, loading it the first
 * time either getter is called. loadConfigFromDB reads all rows and processConfigData maps each
 * row's cells to fields by index.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MonsterAiTable
{
    private Dictionary<int, MonsterAiConfig> configs;

    public MonsterAiTable()
    {
    }

    public Dictionary<int, MonsterAiConfig> GetConfig()
    {
        // The null check, with the dictionary assigned before loading, makes the load happen once.
        // Later calls reuse the dictionary even if the first load threw part way.
        if (configs == null)
        {
            configs = new Dictionary<int, MonsterAiConfig>();
            loadConfigFromDB();
        }

        return configs;
    }

    public MonsterAiConfig GetConfigByKey(int key)
    {
        if (configs == null)
        {
            configs = new Dictionary<int, MonsterAiConfig>();
            loadConfigFromDB();
        }

        if (configs.ContainsKey(key) == false)
        {
            // Unknown IDs are logged and answered with null instead of throwing.
            DebugEx.Error("Can't find value for given key " + key + " from MonsterAi");
            return null;
        }

        return configs[key];
    }

    private void loadConfigFromDB()
    {
        List<List<string>> data = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "MonsterAi");
        int num = data.Count;
        for (int i = 0; i < num; ++i)
        {
            // Reading ends at the first row whose first cell is empty; later rows are never
            // loaded.
            if (data[i][0] == string.Empty)
            {
                return;
            }

            MonsterAiConfig config = processConfigData(data[i]);
            // Add throws on a repeated ID, and the exception leaves through the calling getter.
            configs.Add(config.ID, config);
        }
    }

    private MonsterAiConfig processConfigData(List<string> configData)
    {
        MonsterAiConfig config = new MonsterAiConfig();

        try
        {
            // Indices 0 to 21 must match the table's column order; inserting a column shifts every
            // later field.
            config.ID = TypeFunc.GetIntFromString(configData[0]);
            config.MonsterID = TypeFunc.GetIntFromString(configData[1]);
            config.Counter = TypeFunc.GetIntFromString(configData[2]);
            config.HatredPoints = TypeFunc.GetIntFromString(configData[3]);
            config.CounterCD = TypeFunc.GetIntFromString(configData[4]);
            config.Scaler = TypeFunc.GetIntFromString(configData[5]);
            config.ScalerType = TypeFunc.GetIntFromString(configData[6]);
            config.Points = TypeFunc.GetIntFromString(configData[7]);
            // The text columns at 8, 11, 17 and 18 are stored as the raw cell text.
            config.Complete = configData[8];
            config.Hatred1 = TypeFunc.GetIntFromString(configData[9]);
            config.SkillRule = TypeFunc.GetIntFromString(configData[10]);
            config.AutoSkill = configData[11];
            config.SkillStartCD = TypeFunc.GetIntFromString(configData[12]);
            config.SkillCD = TypeFunc.GetIntFromString(configData[13]);
            config.StartRule = TypeFunc.GetIntFromString(configData[14]);
            config.StartAction = TypeFunc.GetIntFromString(configData[15]);
            config.OverAction = TypeFunc.GetIntFromString(configData[16]);
            config.Condition = configData[17];
            config.ConditionAction = configData[18];
            config.DialogueID = TypeFunc.GetIntFromString(configData[19]);
            config.DefenseRange = TypeFunc.GetIntFromString(configData[20]);
            config.DefenseRange2 = TypeFunc.GetIntFromString(configData[21]);
        }
        catch (Exception e)
        {
            // A failure, such as a row shorter than 22 cells, is only logged. The partly filled
            // config is still added, with later fields left at 0 or null.
            Debug.LogError("config load exception: " + e.ToString());
        }

        return config;
    }
}
