/*
 * Reads the item definitions from the "Item" table once and serves them by ID. Whichever getter
 * runs first creates the dictionary and calls loadConfigFromDB. That method stops at the first row
 * with an empty first cell and passes every earlier row to processConfigData. Lists inside a cell,
 * such as the ItemJump ids, are stored as raw text for callers to split.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Lazily loaded, read-only view of the "Item" design table, keyed by the ID column; the table is
/// read on first access only.
/// </summary>
public class ItemTable
{
    private Dictionary<int, ItemConfig> configs;

    public ItemTable()
    {
    }

    /// <summary>
    /// Hands out the shared dictionary, not a copy.
    /// </summary>
    public Dictionary<int, ItemConfig> GetConfig()
    {
        if (configs == null)
        {
            // Set before the read, so a load that throws is not repeated.
            configs = new Dictionary<int, ItemConfig>();
            loadConfigFromDB();
        }

        return configs;
    }

    public ItemConfig GetConfigByKey(int key)
    {
        if (configs == null)
        {
            configs = new Dictionary<int, ItemConfig>();
            loadConfigFromDB();
        }

        if (configs.ContainsKey(key) == false)
        {
            // Returns null for an unknown ID, so callers must check the result.
            DebugEx.Error("Can't find value for given key " + key + " from Item");
            return null;
        }

        return configs[key];
    }

    private void loadConfigFromDB()
    {
        List<List<string>> data = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "Item");
        int num = data.Count;
        for (int i = 0; i < num; ++i)
        {
            // The first row whose key cell is empty ends the load.
            if (data[i][0] == string.Empty)
            {
                return;
            }

            ItemConfig config = processConfigData(data[i]);
            // A second row with the same ID makes Add throw and ends the load.
            configs.Add(config.ID, config);
        }
    }

    private ItemConfig processConfigData(List<string> configData)
    {
        ItemConfig config = new ItemConfig();

        try
        {
            config.ID = TypeFunc.GetIntFromString(configData[0]);
            // In this table's column order the atlas comes before the icon name.
            config.IconAtlas = configData[1];
            config.IconName = configData[2];
            config.MainType = TypeFunc.GetIntFromString(configData[3]);
            config.Type = TypeFunc.GetIntFromString(configData[4]);
            config.Quality = TypeFunc.GetIntFromString(configData[5]);
            config.Attribute = TypeFunc.GetIntFromString(configData[6]);
            config.AttributeValue = TypeFunc.GetIntFromString(configData[7]);
            config.NameKey = configData[8];
            // Kept as one unsplit string.
            config.ItemJumpID = configData[9];
            config.ShopId = TypeFunc.GetIntFromString(configData[10]);
        }
        catch (Exception e)
        {
            // Eleven cells are needed. A shorter row is logged here and stored with the later
            // fields at null or 0; for example, ten cells leave ShopId at 0, which reads as no
            // shop.
            Debug.LogError("config load exception: " + e.ToString());
        }

        return config;
    }
}
