/*
 * Reads the "NewActivity" config table on first use and caches it as NewActivityConfig objects
 * keyed by ID. GetConfig and GetConfigByKey share the same lazy-load check. loadConfigFromDB pulls
 * every row through Singleton<DataBaseMG> and passes each to processConfigData, which maps cells
 * to fields strictly by position. Because the dictionary is assigned before loading, an exception
 * during the load leaves it partly filled, and the load is not retried.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class NewActivityTable
{
    /// <summary>
    /// Null until first use; afterwards the same instance is returned to every caller.
    /// </summary>
    private Dictionary<int, NewActivityConfig> configs;

    public NewActivityTable()
    {
    }

    public Dictionary<int, NewActivityConfig> GetConfig()
    {
        if (configs == null)
        {
            configs = new Dictionary<int, NewActivityConfig>();
            loadConfigFromDB();
        }

        return configs;
    }

    public NewActivityConfig GetConfigByKey(int key)
    {
        if (configs == null)
        {
            configs = new Dictionary<int, NewActivityConfig>();
            loadConfigFromDB();
        }

        if (configs.ContainsKey(key) == false)
        {
            // Absent IDs produce a logged error and null, so callers must check the result before
            // use.
            DebugEx.Error("Can't find value for given key " + key + " from NewActivity");
            return null;
        }

        return configs[key];
    }

    private void loadConfigFromDB()
    {
        List<List<string>> data = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "NewActivity");
        int num = data.Count;
        for (int i = 0; i < num; ++i)
        {
            // An empty first cell ends loading. With four rows where the third has an empty first
            // cell, only the first two are cached.
            if (data[i][0] == string.Empty)
            {
                return;
            }

            NewActivityConfig config = processConfigData(data[i]);
            // Add throws on a repeated ID.
            configs.Add(config.ID, config);
        }
    }

    private NewActivityConfig processConfigData(List<string> configData)
    {
        NewActivityConfig config = new NewActivityConfig();

        try
        {
            // A complete row has 37 cells, indices 0 to 36.
            config.ID = TypeFunc.GetIntFromString(configData[0]);
            config.Server = TypeFunc.GetIntFromString(configData[1]);
            config.TitleType = TypeFunc.GetIntFromString(configData[2]);
            config.Repeat = TypeFunc.GetIntFromString(configData[3]);
            config.Cycle = TypeFunc.GetIntFromString(configData[4]);
            config.ShowType = TypeFunc.GetIntFromString(configData[5]);
            // Indices 6 to 11 are stored as raw text.
            config.Title = configData[6];
            config.BeginTime = configData[7];
            config.EndTime = configData[8];
            config.TimeShow = configData[9];
            config.Message = configData[10];
            config.ConditionWord = configData[11];
            // EventType1 to CalType1 are read from indices 12 to 18, and the matching fields
            // ending in 2 from 19 to 25.
            config.EventType1 = TypeFunc.GetIntFromString(configData[12]);
            config.Target1 = TypeFunc.GetIntFromString(configData[13]);
            config.InitType1 = TypeFunc.GetIntFromString(configData[14]);
            config.InitValue1 = TypeFunc.GetIntFromString(configData[15]);
            config.FinishValue1 = TypeFunc.GetIntFromString(configData[16]);
            config.CompareType1 = TypeFunc.GetIntFromString(configData[17]);
            config.CalType1 = TypeFunc.GetIntFromString(configData[18]);
            config.EventType2 = TypeFunc.GetIntFromString(configData[19]);
            config.Target2 = TypeFunc.GetIntFromString(configData[20]);
            config.InitType2 = TypeFunc.GetIntFromString(configData[21]);
            config.InitValue2 = TypeFunc.GetIntFromString(configData[22]);
            config.FinishValue2 = TypeFunc.GetIntFromString(configData[23]);
            config.CompareType2 = TypeFunc.GetIntFromString(configData[24]);
            config.CalType2 = TypeFunc.GetIntFromString(configData[25]);
            config.JumpUI = TypeFunc.GetIntFromString(configData[26]);
            config.BeforeText = configData[27];
            config.AfterText = configData[28];
            // Prize and Quantity alternate from index 29, so PrizeN is at 27 + 2N; for example,
            // Prize3 is at 33.
            config.Prize1 = TypeFunc.GetIntFromString(configData[29]);
            config.Quantity1 = TypeFunc.GetIntFromString(configData[30]);
            config.Prize2 = TypeFunc.GetIntFromString(configData[31]);
            config.Quantity2 = TypeFunc.GetIntFromString(configData[32]);
            config.Prize3 = TypeFunc.GetIntFromString(configData[33]);
            config.Quantity3 = TypeFunc.GetIntFromString(configData[34]);
            config.Prize4 = TypeFunc.GetIntFromString(configData[35]);
            config.Quantity4 = TypeFunc.GetIntFromString(configData[36]);
        }
        catch (Exception e)
        {
            // On a short or bad row the error is only logged. Fields not reached stay 0 or null,
            // and the config is still added under its ID, which is 0 if parsing cell 0 threw.
            Debug.LogError("config load exception: " + e.ToString());
        }

        return config;
    }
}
