/*
 * Reads the "SkillBindEffect" table into SkillBindEffectConfig rows keyed by their parsed ID, each
 * row giving an ID and an effect name. Loading happens inside whichever getter runs first: it
 * creates the dictionary, then loadConfigFromDB walks the rows and processConfigData converts
 * each; every later call returns the stored dictionary without reading again.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Lazily loaded, read-only view of the "SkillBindEffect" design table, keyed by the ID column; the table is
/// read on first access only.
/// </summary>
public class SkillBindEffectTable
{
    private Dictionary<int, SkillBindEffectConfig> configs;

    public SkillBindEffectTable()
    {
    }

    public Dictionary<int, SkillBindEffectConfig> GetConfig()
    {
        if (configs == null)
        {
            configs = new Dictionary<int, SkillBindEffectConfig>();
            loadConfigFromDB();
        }

        return configs;
    }

    public SkillBindEffectConfig GetConfigByKey(int key)
    {
        if (configs == null)
        {
            configs = new Dictionary<int, SkillBindEffectConfig>();
            // Same lazy load as GetConfig, so a lookup works even if GetConfig was never called.
            loadConfigFromDB();
        }

        if (configs.ContainsKey(key) == false)
        {
            DebugEx.Error("Can't find value for given key " + key + " from SkillBindEffect");
            return null;
        }

        return configs[key];
    }

    private void loadConfigFromDB()
    {
        // Singleton.Ins creates the DataBaseMG instance on first use if none exists yet.
        List<List<string>> data = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "SkillBindEffect");
        int num = data.Count;
        for (int i = 0; i < num; ++i)
        {
            // The first row whose key cell is empty ends the load.
            if (data[i][0] == string.Empty)
            {
                return;
            }

            SkillBindEffectConfig config = processConfigData(data[i]);
            configs.Add(config.ID, config);
        }
    }

    private SkillBindEffectConfig processConfigData(List<string> configData)
    {
        SkillBindEffectConfig config = new SkillBindEffectConfig();

        try
        {
            config.ID = TypeFunc.GetIntFromString(configData[0]);
            // The name is stored as given, with no check that such an effect exists.
            config.EffectName = configData[1];
        }
        catch (Exception e)
        {
            Debug.LogError("config load exception: " + e.ToString());
        }

        return config;
    }
}
