using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// PassiveSkillConfig Configuration Class
/// </summary>
public class PassiveSkillConfig
{
	public int ID;
	public int TriggerType;
	public int Condition;
	public int TrigerParam;
}

/// <summary>
/// PassiveSkillConfig Configuration Table
/// </summary>
public class PassiveSkillTable
{
	/// <summary>
	/// Cache of passive-skill rows, keyed by ID. It is loaded lazily.
	/// </summary>
	private Dictionary<int, PassiveSkillConfig> configs;

	/// <summary>
	/// Return dictionary that contains all configuration.
	/// </summary>
    /// <returns>Dictionary which key is integer and value is PassiveSkillConfig Config class.</returns>
	public Dictionary<int, PassiveSkillConfig> GetConfig()
	{
		// The cache is assigned before loading, so it is never reloaded after a partial load.
		if(configs == null)
		{
			configs = new Dictionary<int, PassiveSkillConfig>();
			loadConfigFromDB();
		}
		return configs;
	}
	
	/// <summary>
	/// Return PassiveSkillConfig configuration class assoiciated with given key.
	/// If there is no configuration with given key, return null.
	/// </summary>
    /// <param name="key">Target key</param>
    /// <returns>PassiveSkillConfig configuration class assoicated with given key.</returns>
	public PassiveSkillConfig GetConfigByKey(int key)
	{
		if(configs == null)
		{
			configs = new Dictionary<int, PassiveSkillConfig>();
			loadConfigFromDB();
		}
		// An absent ID logs an error and returns null.
		if(!configs.ContainsKey(key))
		{
			DebugEx.Error ("Can't find value for given key " + key + " from PassiveSkill");
			return null;			
		}
		return configs[key];
	}

	/// <summary>
	/// Read all configuration from database and save it in configs dictionary.
	/// </summary>
	private void loadConfigFromDB()
	{
		// Read full table
		List<List<string>> fullConfigs = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "PassiveSkill");

		// Reading stops at the first row with an empty first cell.
		for(int i = 0, imax = fullConfigs.Count ; i < imax ; ++i)
		{
			if(fullConfigs[i][0] == string.Empty)
				break;

			// Create PassiveSkillConfig configuration class
			// For optimization, I don't use foreach loop intentionally.
			PassiveSkillConfig config = processConfigData(fullConfigs[i]);
			// A duplicate ID makes Add throw and ends the load.
			configs.Add(config.ID, config);
		}
	}

	/// <summary>
	/// Parse configation data, save it to PassiveSkillConfig configuration class.
	/// You may change config class and this function if you include data type, etc
	/// </summary>
	/// <param name="configData">Configuration data list that contains configuration data</param>
    /// <returns>PassiveSkillConfig configuration class.</returns>
	private PassiveSkillConfig processConfigData(List<string> configData)
	{
		// Create PassiveSkillConfig configuration class
		PassiveSkillConfig config = new PassiveSkillConfig();

		try
		{
			// Four integer columns in table order. The field spelled TrigerParam is read from
			// column 3.
			config.ID = TypeFunc.GetIntFromString(configData[0]);
			config.TriggerType = TypeFunc.GetIntFromString(configData[1]);
			config.Condition = TypeFunc.GetIntFromString(configData[2]);
			config.TrigerParam = TypeFunc.GetIntFromString(configData[3]);
		}
		catch (System.Exception ex)
		{
			// Errors are logged, and the row keeps whatever fields were set before the failure.
			Debug.LogError("config load exception: " + ex.ToString());
		}

		return config;
	}
}
