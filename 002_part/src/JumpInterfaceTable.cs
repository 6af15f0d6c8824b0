/*
 * Keeps the rows of the "JumpInterface" table, read once and keyed by ID, each row just three
 * numbers. Both getters trigger the load on first use. loadConfigFromDB turns each row into a
 * JumpInterfaceConfig through processConfigData until it meets an empty first cell.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Lazily loaded, read-only view of the "JumpInterface" design table, keyed by the ID column; the table is
/// read on first access only.
/// </summary>
public class JumpInterfaceTable
{
    private Dictionary<int, JumpInterfaceConfig> configs;

    public JumpInterfaceTable()
    {
    }

    /// <summary>
    /// Returns the live dictionary shared by all callers.
    /// </summary>
    public Dictionary<int, JumpInterfaceConfig> GetConfig()
    {
        if (configs == null)
        {
            // Created before the read, so a failed load leaves it as it is and the read is not
            // tried again.
            configs = new Dictionary<int, JumpInterfaceConfig>();
            loadConfigFromDB();
        }

        return configs;
    }

    public JumpInterfaceConfig GetConfigByKey(int key)
    {
        if (configs == null)
        {
            configs = new Dictionary<int, JumpInterfaceConfig>();
            loadConfigFromDB();
        }

        if (configs.ContainsKey(key) == false)
        {
            // Unknown IDs are logged and give null.
            DebugEx.Error("Can't find value for given key " + key + " from JumpInterface");
            return null;
        }

        return configs[key];
    }

    private void loadConfigFromDB()
    {
        List<List<string>> data = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "JumpInterface");
        int num = data.Count;
        for (int i = 0; i < num; ++i)
        {
            // The first row whose key cell is empty ends the load.
            if (data[i][0] == string.Empty)
            {
                return;
            }

            JumpInterfaceConfig config = processConfigData(data[i]);
            // Add throws on a repeated ID.
            configs.Add(config.ID, config);
        }
    }

    private JumpInterfaceConfig processConfigData(List<string> configData)
    {
        JumpInterfaceConfig config = new JumpInterfaceConfig();

        try
        {
            config.ID = TypeFunc.GetIntFromString(configData[0]);
            config.JumpSystem = TypeFunc.GetIntFromString(configData[1]);
            // Only the first three cells are read; any extra columns are ignored.
            config.Parameter2 = TypeFunc.GetIntFromString(configData[2]);
        }
        catch (Exception e)
        {
            // A row of two cells ends up here and is stored with Parameter2 at 0.
            Debug.LogError("config load exception: " + e.ToString());
        }

        return config;
    }
}
