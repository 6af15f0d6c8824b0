/*
 * Loads the "SkillMain" table once into SkillMainConfig rows keyed by ID, each with a skill type,
 * a sub-skill row and a name key. The first getter call creates the dictionary and runs
 * loadConfigFromDB, which reads the table through the shared DataBaseMG instance, stops at an
 * empty key cell and parses each row with processConfigData; later calls reuse the dictionary.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Lazily loaded, read-only view of the "SkillMain" design table, keyed by the ID column; the table is
/// read on first access only.
/// </summary>
public class SkillMainTable
{
    private Dictionary<int, SkillMainConfig> configs;

    public SkillMainTable()
    {
    }

    public Dictionary<int, SkillMainConfig> GetConfig()
    {
        if (configs == null)
        {
            configs = new Dictionary<int, SkillMainConfig>();
            // The dictionary must exist before loading because the loader writes into it.
            loadConfigFromDB();
        }

        return configs;
    }

    public SkillMainConfig GetConfigByKey(int key)
    {
        if (configs == null)
        {
            configs = new Dictionary<int, SkillMainConfig>();
            loadConfigFromDB();
        }

        if (configs.ContainsKey(key) == false)
        {
            // An ID absent from the table is logged and returns null.
            DebugEx.Error("Can't find value for given key " + key + " from SkillMain");
            return null;
        }

        return configs[key];
    }

    private void loadConfigFromDB()
    {
        List<List<string>> data = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "SkillMain");
        int num = data.Count;
        for (int i = 0; i < num; ++i)
        {
            // The first row whose key cell is empty ends the load.
            if (data[i][0] == string.Empty)
            {
                return;
            }

            SkillMainConfig config = processConfigData(data[i]);
            // Add throws if two rows parse to the same ID.
            configs.Add(config.ID, config);
        }
    }

    private SkillMainConfig processConfigData(List<string> configData)
    {
        SkillMainConfig config = new SkillMainConfig();

        try
        {
            config.ID = TypeFunc.GetIntFromString(configData[0]);
            // SkillType and SubSkillID are parsed before Name, so a bad int cell in either leaves
            // Name null as well.
            config.SkillType = TypeFunc.GetIntFromString(configData[1]);
            config.SubSkillID = TypeFunc.GetIntFromString(configData[2]);
            config.Name = configData[3];
        }
        catch (Exception e)
        {
            Debug.LogError("config load exception: " + e.ToString());
        }

        return config;
    }
}
