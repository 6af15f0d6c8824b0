/*
 * Loads the AvatarEquipment table into a dictionary on first use, pairing each id with a skeleton
 * animation and an atlas name. loadConfigFromDB reads the tab-split rows from DataBaseMG until it
 * meets an empty key cell, and processConfigData maps the three cells onto an
 * AvatarEquipmentConfig. The dictionary is built once per instance and shared by both getters.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Lazily loaded, read-only view of the "AvatarEquipment" design table, keyed by the ID column; the table is
/// read on first access only.
/// </summary>
public class AvatarEquipmentTable
{
    private Dictionary<int, AvatarEquipmentConfig> configs;

    public AvatarEquipmentTable()
    {
    }

    public Dictionary<int, AvatarEquipmentConfig> GetConfig()
    {
        if (configs == null)
        {
            configs = new Dictionary<int, AvatarEquipmentConfig>();
            loadConfigFromDB();
        }

        // The live dictionary is returned, not a copy.
        return configs;
    }

    public AvatarEquipmentConfig GetConfigByKey(int key)
    {
        if (configs == null)
        {
            configs = new Dictionary<int, AvatarEquipmentConfig>();
            loadConfigFromDB();
        }

        if (configs.ContainsKey(key) == false)
        {
            DebugEx.Error("Can't find value for given key " + key + " from AvatarEquipment");
            // A missing id is logged and gives null.
            return null;
        }

        return configs[key];
    }

    private void loadConfigFromDB()
    {
        List<List<string>> data = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "AvatarEquipment");
        int num = data.Count;
        for (int i = 0; i < num; ++i)
        {
            // The first row whose key cell is empty ends the load.
            if (data[i][0] == string.Empty)
            {
                // A blank line yields a single empty cell, so it ends the load and later lines are
                // skipped.
                return;
            }

            AvatarEquipmentConfig config = processConfigData(data[i]);
            // A repeated ID makes Add throw, which leaves the earlier rows in place.
            configs.Add(config.ID, config);
        }
    }

    private AvatarEquipmentConfig processConfigData(List<string> configData)
    {
        AvatarEquipmentConfig config = new AvatarEquipmentConfig();

        try
        {
            config.ID = TypeFunc.GetIntFromString(configData[0]);
            config.AnimationName = configData[1];
            config.ResAtalasName = configData[2];
        }
        catch (Exception e)
        {
            // Missing cells are logged and leave those names null, and the row is still added.
            Debug.LogError("config load exception: " + e.ToString());
        }

        return config;
    }
}
