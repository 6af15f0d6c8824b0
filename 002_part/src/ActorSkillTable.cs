/*
 * Loads the ActorSkill table into a dictionary on first use. Each row lists an ID and eleven skill
 * ids. loadConfigFromDB reads all rows through DataBaseMG, and processConfigData parses cells 1 to
 * 11 into Skill1ID to Skill11ID in that order. Both getters share the dictionary, and it is filled
 * only once, by whichever getter is called first.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Lazily loaded, read-only view of the "ActorSkill" design table, keyed by the ID column; the table is
/// read on first access only.
/// </summary>
public class ActorSkillTable
{
    /// <summary>
    /// Stays null until the first getter call; after that it is never replaced.
    /// </summary>
    private Dictionary<int, ActorSkillConfig> configs;

    public ActorSkillTable()
    {
    }

    public Dictionary<int, ActorSkillConfig> GetConfig()
    {
        if (configs == null)
        {
            configs = new Dictionary<int, ActorSkillConfig>();
            loadConfigFromDB();
        }

        return configs;
    }

    public ActorSkillConfig GetConfigByKey(int key)
    {
        if (configs == null)
        {
            configs = new Dictionary<int, ActorSkillConfig>();
            loadConfigFromDB();
        }

        if (configs.ContainsKey(key) == false)
        {
            DebugEx.Error("Can't find value for given key " + key + " from ActorSkill");
            // A missing key is logged and returned as null.
            return null;
        }

        return configs[key];
    }

    private void loadConfigFromDB()
    {
        // DataBaseMG returns every line of the file as a row, with no header skipped.
        List<List<string>> data = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "ActorSkill");
        int num = data.Count;
        for (int i = 0; i < num; ++i)
        {
            // The first row whose key cell is empty ends the load.
            if (data[i][0] == string.Empty)
            {
                return;
            }

            ActorSkillConfig config = processConfigData(data[i]);
            // Add throws on a repeated ID, which stops the load with the earlier rows kept.
            configs.Add(config.ID, config);
        }
    }

    private ActorSkillConfig processConfigData(List<string> configData)
    {
        ActorSkillConfig config = new ActorSkillConfig();

        try
        {
            config.ID = TypeFunc.GetIntFromString(configData[0]);
            config.Skill1ID = TypeFunc.GetIntFromString(configData[1]);
            config.Skill2ID = TypeFunc.GetIntFromString(configData[2]);
            config.Skill3ID = TypeFunc.GetIntFromString(configData[3]);
            config.Skill4ID = TypeFunc.GetIntFromString(configData[4]);
            config.Skill5ID = TypeFunc.GetIntFromString(configData[5]);
            config.Skill6ID = TypeFunc.GetIntFromString(configData[6]);
            config.Skill7ID = TypeFunc.GetIntFromString(configData[7]);
            config.Skill8ID = TypeFunc.GetIntFromString(configData[8]);
            config.Skill9ID = TypeFunc.GetIntFromString(configData[9]);
            config.Skill10ID = TypeFunc.GetIntFromString(configData[10]);
            // A row with six cells fills Skill1ID to Skill5ID, throws at index 6, and keeps
            // Skill6ID to Skill11ID at 0.
            config.Skill11ID = TypeFunc.GetIntFromString(configData[11]);
        }
        catch (Exception e)
        {
            // The error is only logged, and the partial row is still added.
            Debug.LogError("config load exception: " + e.ToString());
        }

        return config;
    }
}
