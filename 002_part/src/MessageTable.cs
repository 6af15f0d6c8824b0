/*
 * Builds an ID-keyed dictionary of MessageConfig rows from the "Message" table the first time
 * GetConfig or GetConfigByKey is called. loadConfigFromDB fetches the rows through the shared
 * DataBaseMG instance and stops at the first row with an empty key cell, and processConfigData
 * maps the nine cells of a row to fields by position.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Lazily loaded, read-only view of the "Message" design table, keyed by the ID column; the table is
/// read on first access only.
/// </summary>
public class MessageTable
{
    private Dictionary<int, MessageConfig> configs;

    public MessageTable()
    {
    }

    public Dictionary<int, MessageConfig> GetConfig()
    {
        if (configs == null)
        {
            // Created before loadConfigFromDB runs, since that method adds straight into this
            // field and would hit a null reference otherwise.
            configs = new Dictionary<int, MessageConfig>();
            loadConfigFromDB();
        }

        return configs;
    }

    public MessageConfig GetConfigByKey(int key)
    {
        if (configs == null)
        {
            configs = new Dictionary<int, MessageConfig>();
            loadConfigFromDB();
        }

        if (configs.ContainsKey(key) == false)
        {
            // An unknown ID is logged and gives null, not an exception, so callers must check the
            // result.
            DebugEx.Error("Can't find value for given key " + key + " from Message");
            return null;
        }

        return configs[key];
    }

    private void loadConfigFromDB()
    {
        List<List<string>> data = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "Message");
        int num = data.Count;
        for (int i = 0; i < num; ++i)
        {
            // The first row whose key cell is empty ends the load.
            if (data[i][0] == string.Empty)
            {
                return;
            }

            MessageConfig config = processConfigData(data[i]);
            configs.Add(config.ID, config);
        }
    }

    private MessageConfig processConfigData(List<string> configData)
    {
        MessageConfig config = new MessageConfig();

        try
        {
            // GetIntFromString is int.Parse, so "7" becomes 7 while "7.5" or an empty cell throws
            // and skips to the catch, leaving every field after it unset.
            config.ID = TypeFunc.GetIntFromString(configData[0]);
            config.MessageType = TypeFunc.GetIntFromString(configData[1]);
            config.PopupType = TypeFunc.GetIntFromString(configData[2]);
            config.MessageContent = configData[3];
            config.Button1 = configData[4];
            config.Button2 = configData[5];
            config.IconAtlas = configData[6];
            config.IconName = configData[7];
            config.Jump = TypeFunc.GetIntFromString(configData[8]);
        }
        catch (Exception e)
        {
            Debug.LogError("config load exception: " + e.ToString());
        }

        return config;
    }
}
