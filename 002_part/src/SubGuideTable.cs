/*
 * Loads the "SubGuide" table into SubGuideConfig steps keyed by their parsed ID. The first getter
 * call creates the dictionary and runs loadConfigFromDB, which fetches the rows through the shared
 * DataBaseMG instance and stops at the first row with an empty key cell; processConfigData reads
 * the nine cells of each row by position. Once filled, the dictionary is returned as-is by
 * GetConfig and searched by GetConfigByKey.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Lazily loaded, read-only view of the "SubGuide" design table, keyed by the ID column; the table is
/// read on first access only.
/// </summary>
public class SubGuideTable
{
    private Dictionary<int, SubGuideConfig> configs;

    public SubGuideTable()
    {
    }

    public Dictionary<int, SubGuideConfig> GetConfig()
    {
        if (configs == null)
        {
            configs = new Dictionary<int, SubGuideConfig>();
            // Assigned before loading since loadConfigFromDB adds into this field.
            loadConfigFromDB();
        }

        return configs;
    }

    public SubGuideConfig GetConfigByKey(int key)
    {
        if (configs == null)
        {
            configs = new Dictionary<int, SubGuideConfig>();
            loadConfigFromDB();
        }

        if (configs.ContainsKey(key) == false)
        {
            // An unknown step ID is logged and yields null, so callers check the result.
            DebugEx.Error("Can't find value for given key " + key + " from SubGuide");
            return null;
        }

        return configs[key];
    }

    private void loadConfigFromDB()
    {
        List<List<string>> data = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "SubGuide");
        int num = data.Count;
        for (int i = 0; i < num; ++i)
        {
            // The first row whose key cell is empty ends the load.
            if (data[i][0] == string.Empty)
            {
                return;
            }

            SubGuideConfig config = processConfigData(data[i]);
            // A step ID that appears twice makes Add throw, ending the load there.
            configs.Add(config.ID, config);
        }
    }

    private SubGuideConfig processConfigData(List<string> configData)
    {
        SubGuideConfig config = new SubGuideConfig();

        try
        {
            // Eight of the nine cells are parsed with int.Parse, so "4" gives 4 while an empty
            // cell throws; a failure at ClickGuideID, for example, leaves ClickGuideID,
            // DialogueID, MessageBoxID and SkipBox at 0.
            config.ID = TypeFunc.GetIntFromString(configData[0]);
            config.ActiveUI = TypeFunc.GetIntFromString(configData[1]);
            config.EndControlType = TypeFunc.GetIntFromString(configData[2]);
            config.EndEventID = TypeFunc.GetIntFromString(configData[3]);
            // Kept as the raw comma-separated text; it is not split here.
            config.NextSubGuide = configData[4];
            config.ClickGuideID = TypeFunc.GetIntFromString(configData[5]);
            config.DialogueID = TypeFunc.GetIntFromString(configData[6]);
            config.MessageBoxID = TypeFunc.GetIntFromString(configData[7]);
            config.SkipBox = TypeFunc.GetIntFromString(configData[8]);
        }
        catch (Exception e)
        {
            Debug.LogError("config load exception: " + e.ToString());
        }

        return config;
    }
}
