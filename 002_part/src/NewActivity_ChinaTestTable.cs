/*
 * Loads the "NewActivity_ChinaTest" config table lazily into NewActivity_ChinaTestConfig objects
 * keyed by ID, using the same 42-column layout that NewActivity_ChinaTable reads. The first call
 * to either getter creates the dictionary. loadConfigFromDB then reads every row, and
 * processConfigData turns each one into a config by cell index. Later calls reuse the cache, even
 * one left partial by an exception during loading.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class NewActivity_ChinaTestTable
{
    /// <summary>
    /// Null before the first getter call and never reset afterwards, so the table is read at most
    /// once per instance.
    /// </summary>
    private Dictionary<int, NewActivity_ChinaTestConfig> configs;

    public NewActivity_ChinaTestTable()
    {
    }

    public Dictionary<int, NewActivity_ChinaTestConfig> GetConfig()
    {
        if (configs == null)
        {
            configs = new Dictionary<int, NewActivity_ChinaTestConfig>();
            loadConfigFromDB();
        }

        // The dictionary itself is returned, so adding or removing entries changes what
        // GetConfigByKey finds.
        return configs;
    }

    public NewActivity_ChinaTestConfig GetConfigByKey(int key)
    {
        if (configs == null)
        {
            configs = new Dictionary<int, NewActivity_ChinaTestConfig>();
            loadConfigFromDB();
        }

        if (configs.ContainsKey(key) == false)
        {
            // Missing IDs are logged and answered with null.
            DebugEx.Error("Can't find value for given key " + key + " from NewActivity_ChinaTest");
            return null;
        }

        return configs[key];
    }

    private void loadConfigFromDB()
    {
        List<List<string>> data = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "NewActivity_ChinaTest");
        int num = data.Count;
        for (int i = 0; i < num; ++i)
        {
            // The first row whose first cell is empty ends the load.
            if (data[i][0] == string.Empty)
            {
                return;
            }

            NewActivity_ChinaTestConfig config = processConfigData(data[i]);
            // Add throws for a duplicate ID; the rows already added stay cached.
            configs.Add(config.ID, config);
        }
    }

    private NewActivity_ChinaTestConfig processConfigData(List<string> configData)
    {
        NewActivity_ChinaTestConfig config = new NewActivity_ChinaTestConfig();

        try
        {
            // Cell indices must stay in step with the table's columns; a row is complete at 42
            // cells.
            config.ID = TypeFunc.GetIntFromString(configData[0]);
            config.Server = TypeFunc.GetIntFromString(configData[1]);
            config.TitleType = TypeFunc.GetIntFromString(configData[2]);
            config.Repeat = TypeFunc.GetIntFromString(configData[3]);
            config.Cycle = TypeFunc.GetIntFromString(configData[4]);
            config.ShowType = TypeFunc.GetIntFromString(configData[5]);
            config.Title = configData[6];
            config.BeginTime = configData[7];
            config.EndTime = configData[8];
            config.TimeShow = configData[9];
            // RewardBeginTime, RewardEndTime, VisibleType and VisibleNum occupy indices 10 to 13,
            // between TimeShow and Message.
            config.RewardBeginTime = configData[10];
            config.RewardEndTime = configData[11];
            config.VisibleType = TypeFunc.GetIntFromString(configData[12]);
            config.VisibleNum = TypeFunc.GetIntFromString(configData[13]);
            config.Message = configData[14];
            config.ConditionWord = configData[15];
            // Two sets of seven fields follow: those ending in 1 at indices 16 to 22 and those
            // ending in 2 at 23 to 29.
            config.EventType1 = TypeFunc.GetIntFromString(configData[16]);
            config.Target1 = TypeFunc.GetIntFromString(configData[17]);
            config.InitType1 = TypeFunc.GetIntFromString(configData[18]);
            config.InitValue1 = TypeFunc.GetIntFromString(configData[19]);
            config.FinishValue1 = TypeFunc.GetIntFromString(configData[20]);
            config.CompareType1 = TypeFunc.GetIntFromString(configData[21]);
            config.CalType1 = TypeFunc.GetIntFromString(configData[22]);
            config.EventType2 = TypeFunc.GetIntFromString(configData[23]);
            config.Target2 = TypeFunc.GetIntFromString(configData[24]);
            config.InitType2 = TypeFunc.GetIntFromString(configData[25]);
            config.InitValue2 = TypeFunc.GetIntFromString(configData[26]);
            config.FinishValue2 = TypeFunc.GetIntFromString(configData[27]);
            config.CompareType2 = TypeFunc.GetIntFromString(configData[28]);
            config.CalType2 = TypeFunc.GetIntFromString(configData[29]);
            // JumpUI is at index 30, followed by text at 31 and 32.
            config.JumpUI = TypeFunc.GetIntFromString(configData[30]);
            config.BeforeText = configData[31];
            config.AfterText = configData[32];
            // Prize and Quantity alternate up to index 40; for example, Prize2 is at 35 and
            // Quantity2 at 36.
            config.Prize1 = TypeFunc.GetIntFromString(configData[33]);
            config.Quantity1 = TypeFunc.GetIntFromString(configData[34]);
            config.Prize2 = TypeFunc.GetIntFromString(configData[35]);
            config.Quantity2 = TypeFunc.GetIntFromString(configData[36]);
            config.Prize3 = TypeFunc.GetIntFromString(configData[37]);
            config.Quantity3 = TypeFunc.GetIntFromString(configData[38]);
            config.Prize4 = TypeFunc.GetIntFromString(configData[39]);
            config.Quantity4 = TypeFunc.GetIntFromString(configData[40]);
            config.ProgressHide = TypeFunc.GetIntFromString(configData[41]);
        }
        catch (Exception e)
        {
            // Errors are logged, not rethrown. The half-filled config is returned and added, with
            // the fields not reached left at 0 or null.
            Debug.LogError("config load exception: " + e.ToString());
        }

        return config;
    }
}
