/*
 * Reads the ActorCommon table into a dictionary of ActorCommonConfig on first use, from the
 * tab-split rows of DataBaseMG. processConfigData maps eleven cells in a fixed order onto the
 * name, the images, the birth effect and the avatar, attack and skill ids, and parses four of them
 * as ints. GetConfig hands out the dictionary itself, and GetConfigByKey looks up one actor in it
 * and logs a miss.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Lazily loaded, read-only view of the "ActorCommon" design table, keyed by the ID column; the table is
/// read on first access only.
/// </summary>
public class ActorCommonTable
{
    private Dictionary<int, ActorCommonConfig> configs;

    public ActorCommonTable()
    {
    }

    public Dictionary<int, ActorCommonConfig> GetConfig()
    {
        if (configs == null)
        {
            configs = new Dictionary<int, ActorCommonConfig>();
            loadConfigFromDB();
        }

        // The same instance as configs is returned, so any edit a caller makes is seen by every
        // later lookup.
        return configs;
    }

    public ActorCommonConfig GetConfigByKey(int key)
    {
        if (configs == null)
        {
            configs = new Dictionary<int, ActorCommonConfig>();
            loadConfigFromDB();
        }

        if (configs.ContainsKey(key) == false)
        {
            DebugEx.Error("Can't find value for given key " + key + " from ActorCommon");
            // A missing key gives null after the error log, so callers must check the result.
            return null;
        }

        return configs[key];
    }

    private void loadConfigFromDB()
    {
        List<List<string>> data = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "ActorCommon");
        int num = data.Count;
        for (int i = 0; i < num; ++i)
        {
            // The first row whose key cell is empty ends the load.
            if (data[i][0] == string.Empty)
            {
                // A blank line splits into one empty cell, so it stops the load here as well.
                return;
            }

            ActorCommonConfig config = processConfigData(data[i]);
            configs.Add(config.ID, config);
        }
    }

    private ActorCommonConfig processConfigData(List<string> configData)
    {
        ActorCommonConfig config = new ActorCommonConfig();

        try
        {
            config.ID = TypeFunc.GetIntFromString(configData[0]);
            config.Name = configData[1];
            config.Describe = configData[2];
            config.ImageAtlas = configData[3];
            config.ImageIcon = configData[4];
            config.InsetAtlas = configData[5];
            config.Inset = configData[6];
            config.DefaultAvatarID = TypeFunc.GetIntFromString(configData[7]);
            config.BirthEffect = configData[8];
            config.DefaultAttackID = TypeFunc.GetIntFromString(configData[9]);
            // Cells are read in order, so the first missing one throws and leaves the rest unset.
            // A row of eight cells keeps BirthEffect null and DefaultAttackID and SkillID at 0.
            config.SkillID = TypeFunc.GetIntFromString(configData[10]);
        }
        catch (Exception e)
        {
            // The error is only logged; the partly filled row is still returned and added.
            Debug.LogError("config load exception: " + e.ToString());
        }

        return config;
    }
}
