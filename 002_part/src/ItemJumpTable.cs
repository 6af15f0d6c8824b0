/*
 * Loads the ways of obtaining items from the "ItemJump" table once and serves them by ID.
 * GetConfig and GetConfigByKey share the lazy load: whichever runs first creates the dictionary
 * and fills it through loadConfigFromDB and processConfigData. Each row refers to a JumpInterface
 * row and a Mercenary row by number only; those tables are not consulted here.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Lazily loaded, read-only view of the "ItemJump" design table, keyed by the ID column; the table is
/// read on first access only.
/// </summary>
public class ItemJumpTable
{
    private Dictionary<int, ItemJumpConfig> configs;

    public ItemJumpTable()
    {
    }

    /// <summary>
    /// Returns the cached dictionary itself, not a copy.
    /// </summary>
    public Dictionary<int, ItemJumpConfig> GetConfig()
    {
        if (configs == null)
        {
            // Created before loading, so a failed read is not tried again on the next call.
            configs = new Dictionary<int, ItemJumpConfig>();
            loadConfigFromDB();
        }

        return configs;
    }

    public ItemJumpConfig GetConfigByKey(int key)
    {
        if (configs == null)
        {
            configs = new Dictionary<int, ItemJumpConfig>();
            loadConfigFromDB();
        }

        if (configs.ContainsKey(key) == false)
        {
            // An unknown ID gives null after the error log.
            DebugEx.Error("Can't find value for given key " + key + " from ItemJump");
            return null;
        }

        return configs[key];
    }

    private void loadConfigFromDB()
    {
        List<List<string>> data = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "ItemJump");
        int num = data.Count;
        for (int i = 0; i < num; ++i)
        {
            // The first row whose key cell is empty ends the load.
            if (data[i][0] == string.Empty)
            {
                return;
            }

            ItemJumpConfig config = processConfigData(data[i]);
            // Add throws on a duplicate ID, which ends the load early.
            configs.Add(config.ID, config);
        }
    }

    private ItemJumpConfig processConfigData(List<string> configData)
    {
        ItemJumpConfig config = new ItemJumpConfig();

        try
        {
            // Columns are read by fixed position, so a column inserted in the table shifts every
            // field after it.
            config.ID = TypeFunc.GetIntFromString(configData[0]);
            config.IconAtlas = configData[1];
            config.IconName = configData[2];
            config.JumpName = configData[3];
            config.JumpInterfaceID = TypeFunc.GetIntFromString(configData[4]);
            config.UnlockLevel = TypeFunc.GetIntFromString(configData[5]);
            config.RelateSystemID = TypeFunc.GetIntFromString(configData[6]);
        }
        catch (Exception e)
        {
            // A row shorter than seven cells is still stored, with the unread fields at null or 0.
            // For example, five cells leave UnlockLevel and RelateSystemID at 0.
            Debug.LogError("config load exception: " + e.ToString());
        }

        return config;
    }
}
