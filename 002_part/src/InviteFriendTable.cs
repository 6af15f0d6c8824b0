/*
 * Holds the invite-friend rewards, read once from the "InviteFriend" table and keyed by ID. The
 * first call to either getter creates the dictionary and runs loadConfigFromDB, which passes each
 * row to processConfigData and stores the result. Later calls reuse the same dictionary, and a
 * lookup for an unknown ID logs an error and returns null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Lazily loaded, read-only view of the "InviteFriend" design table, keyed by the ID column; the table is
/// read on first access only.
/// </summary>
public class InviteFriendTable
{
    private Dictionary<int, InviteFriendConfig> configs;

    public InviteFriendTable()
    {
    }

    /// <summary>
    /// Returns the stored dictionary itself, so callers that enumerate or change it share that
    /// state with every other user of this table.
    /// </summary>
    public Dictionary<int, InviteFriendConfig> GetConfig()
    {
        if (configs == null)
        {
            // Created before loading, so a read that throws leaves an empty or partial dictionary
            // that is never refilled.
            configs = new Dictionary<int, InviteFriendConfig>();
            loadConfigFromDB();
        }

        return configs;
    }

    public InviteFriendConfig GetConfigByKey(int key)
    {
        if (configs == null)
        {
            configs = new Dictionary<int, InviteFriendConfig>();
            loadConfigFromDB();
        }

        if (configs.ContainsKey(key) == false)
        {
            DebugEx.Error("Can't find value for given key " + key + " from InviteFriend");
            return null;
        }

        return configs[key];
    }

    private void loadConfigFromDB()
    {
        List<List<string>> data = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "InviteFriend");
        int num = data.Count;
        for (int i = 0; i < num; ++i)
        {
            // The first row whose key cell is empty ends the load.
            if (data[i][0] == string.Empty)
            {
                return;
            }

            InviteFriendConfig config = processConfigData(data[i]);
            // A repeated ID makes Add throw, which ends the load with the rows before it kept.
            configs.Add(config.ID, config);
        }
    }

    private InviteFriendConfig processConfigData(List<string> configData)
    {
        InviteFriendConfig config = new InviteFriendConfig();

        try
        {
            // The key is parsed first, so even a row that fails later still has its ID when it is
            // stored.
            config.ID = TypeFunc.GetIntFromString(configData[0]);
            config.ConditionType = TypeFunc.GetIntFromString(configData[1]);
            config.ConditionNum = TypeFunc.GetIntFromString(configData[2]);
            config.PlayerNum = TypeFunc.GetIntFromString(configData[3]);
            config.RewardDesc = configData[4];
            // Columns 5 to 12 hold four reward pairs, id then count, so slot n reads columns 3+2n
            // and 4+2n; for slot 4 that gives 11 and 12.
            config.RewardItemID1 = TypeFunc.GetIntFromString(configData[5]);
            config.RewardItemNum1 = TypeFunc.GetIntFromString(configData[6]);
            config.RewardItemID2 = TypeFunc.GetIntFromString(configData[7]);
            config.RewardItemNum2 = TypeFunc.GetIntFromString(configData[8]);
            config.RewardItemID3 = TypeFunc.GetIntFromString(configData[9]);
            config.RewardItemNum3 = TypeFunc.GetIntFromString(configData[10]);
            config.RewardItemID4 = TypeFunc.GetIntFromString(configData[11]);
            config.RewardItemNum4 = TypeFunc.GetIntFromString(configData[12]);
        }
        catch (Exception e)
        {
            // For example, a row of nine cells fills everything up to RewardItemNum2, throws on
            // configData[9], and is stored with slots 3 and 4 left at 0.
            Debug.LogError("config load exception: " + e.ToString());
        }

        return config;
    }
}
