/*
 * Builds an ID-keyed cache of ClickGuide rows from the tab-split lines DataBaseMG reads out of
 * StreamingAssets/ConfigDB/ClickGuide.txt. Whichever public getter runs first creates the
 * dictionary and fills it, and later calls reuse it. loadConfigFromDB walks the rows in file order
 * and hands each one to processConfigData, which maps its cells by position onto a
 * ClickGuideConfig.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Lazily loaded, read-only view of the "ClickGuide" design table, keyed by the ID column; the table is
/// read on first access only.
/// </summary>
public class ClickGuideTable
{
    private Dictionary<int, ClickGuideConfig> configs;

    public ClickGuideTable()
    {
    }

    public Dictionary<int, ClickGuideConfig> GetConfig()
    {
        if (configs == null)
        {
            // The dictionary is assigned before loading, so if the load throws part way, later
            // calls find it non-null and keep the partly filled cache without reading again.
            configs = new Dictionary<int, ClickGuideConfig>();
            loadConfigFromDB();
        }

        return configs;
    }

    /// <summary>
    /// A missing key is logged and answered with null, so callers must check the result.
    /// </summary>
    public ClickGuideConfig GetConfigByKey(int key)
    {
        if (configs == null)
        {
            configs = new Dictionary<int, ClickGuideConfig>();
            loadConfigFromDB();
        }

        if (configs.ContainsKey(key) == false)
        {
            DebugEx.Error("Can't find value for given key " + key + " from ClickGuide");
            return null;
        }

        return configs[key];
    }

    private void loadConfigFromDB()
    {
        List<List<string>> data = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "ClickGuide");
        int num = data.Count;
        for (int i = 0; i < num; ++i)
        {
            // The first row whose key cell is empty ends the load.
            if (data[i][0] == string.Empty)
            {
                return;
            }

            ClickGuideConfig config = processConfigData(data[i]);
            // Dictionary.Add throws on a repeated ID, which ends the load and keeps only the rows
            // before it.
            configs.Add(config.ID, config);
        }
    }

    private ClickGuideConfig processConfigData(List<string> configData)
    {
        ClickGuideConfig config = new ClickGuideConfig();

        // A short or unparsable row is logged, and the partly filled record is still returned and
        // cached.
        try
        {
            // Cells are read by index, so the file's columns must follow this order; after a
            // failing cell, the later fields keep their defaults (0 or null), and a failed ID
            // stays 0.
            config.ID = TypeFunc.GetIntFromString(configData[0]);
            config.ClickIndex = configData[1];
            config.NeedMoveScene = TypeFunc.GetIntFromString(configData[2]);
            config.ScenePosX = TypeFunc.GetIntFromString(configData[3]);
            config.NeedMask = TypeFunc.GetIntFromString(configData[4]);
            config.LockDrag = TypeFunc.GetIntFromString(configData[5]);
            config.NeedEffect = TypeFunc.GetIntFromString(configData[6]);
            config.EffectCenterX = TypeFunc.GetIntFromString(configData[7]);
            config.EffectCenterY = TypeFunc.GetIntFromString(configData[8]);
            config.NeedArrow = TypeFunc.GetIntFromString(configData[9]);
            config.ArrowPosX = TypeFunc.GetIntFromString(configData[10]);
            config.ArrowPosY = TypeFunc.GetIntFromString(configData[11]);
            config.ArrowDir = TypeFunc.GetIntFromString(configData[12]);
        }
        catch (Exception e)
        {
            Debug.LogError("config load exception: " + e.ToString());
        }

        return config;
    }
}
