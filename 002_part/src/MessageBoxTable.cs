/*
 * Turns each row of the "MessageBox" table into a MessageBoxConfig keyed by its parsed ID. Either
 * public getter fills the dictionary on its first call: loadConfigFromDB gets the rows from
 * ReadFullTable on the shared DataBaseMG instance and hands each row's string cells to
 * processConfigData, which parses them by column position.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Lazily loaded, read-only view of the "MessageBox" design table, keyed by the ID column; the table is
/// read on first access only.
/// </summary>
public class MessageBoxTable
{
    /// <summary>
    /// Null until the first getter call; after that the same dictionary object is handed out, so a
    /// caller that edits it changes every later lookup.
    /// </summary>
    private Dictionary<int, MessageBoxConfig> configs;

    public MessageBoxTable()
    {
    }

    public Dictionary<int, MessageBoxConfig> GetConfig()
    {
        if (configs == null)
        {
            configs = new Dictionary<int, MessageBoxConfig>();
            // The field is set before loading because loadConfigFromDB adds into it; if loading
            // throws partway, the field stays non-null and no later call loads again.
            loadConfigFromDB();
        }

        return configs;
    }

    public MessageBoxConfig GetConfigByKey(int key)
    {
        if (configs == null)
        {
            configs = new Dictionary<int, MessageBoxConfig>();
            loadConfigFromDB();
        }

        if (configs.ContainsKey(key) == false)
        {
            DebugEx.Error("Can't find value for given key " + key + " from MessageBox");
            return null;
        }

        return configs[key];
    }

    private void loadConfigFromDB()
    {
        List<List<string>> data = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "MessageBox");
        int num = data.Count;
        for (int i = 0; i < num; ++i)
        {
            // The first row whose key cell is empty ends the load.
            if (data[i][0] == string.Empty)
            {
                return;
            }

            MessageBoxConfig config = processConfigData(data[i]);
            // Dictionary.Add throws on an ID already present, which stops the load at that row.
            configs.Add(config.ID, config);
        }
    }

    private MessageBoxConfig processConfigData(List<string> configData)
    {
        MessageBoxConfig config = new MessageBoxConfig();

        try
        {
            config.ID = TypeFunc.GetIntFromString(configData[0]);
            config.NPCPos = TypeFunc.GetIntFromString(configData[1]);
            config.MsgID = configData[2];
            config.BoxCenterX = TypeFunc.GetIntFromString(configData[3]);
            config.BoxCenterY = TypeFunc.GetIntFromString(configData[4]);
        }
        catch (Exception e)
        {
            // A cell that is missing or not an int lands here; fields set before it keep their
            // values, later ones stay 0 or null, and the row is still added.
            Debug.LogError("config load exception: " + e.ToString());
        }

        return config;
    }
}
