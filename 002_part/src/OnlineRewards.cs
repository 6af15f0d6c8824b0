using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// OnlineRewardsConfig Configuration Class
/// </summary>
public class OnlineRewardsConfig
{
	public int ID;
	public int Condition;
	public int Prize1;
	public int Quantity1;
	public int Prize2;
	public int Quantity2;
	public int Prize3;
	public int Quantity3;
}

/// <summary>
/// OnlineRewardsConfig Configuration Table
/// </summary>
public class OnlineRewardsTable
{
	/// <summary>
	/// Cache of online-reward rows, keyed by ID. It is filled on first use.
	/// </summary>
	private Dictionary<int, OnlineRewardsConfig> configs;

	/// <summary>
	/// Return dictionary that contains all configuration.
	/// </summary>
    /// <returns>Dictionary which key is integer and value is OnlineRewardsConfig Config class.</returns>
	public Dictionary<int, OnlineRewardsConfig> GetConfig()
	{
		// The dictionary is created before the load, so a load that throws partway keeps a partial
		// cache.
		if(configs == null)
		{
			configs = new Dictionary<int, OnlineRewardsConfig>();
			loadConfigFromDB();
		}
		return configs;
	}
	
	/// <summary>
	/// Return OnlineRewardsConfig configuration class assoiciated with given key.
	/// If there is no configuration with given key, return null.
	/// </summary>
    /// <param name="key">Target key</param>
    /// <returns>OnlineRewardsConfig configuration class assoicated with given key.</returns>
	public OnlineRewardsConfig GetConfigByKey(int key)
	{
		if(configs == null)
		{
			configs = new Dictionary<int, OnlineRewardsConfig>();
			loadConfigFromDB();
		}
		// A missing key logs an error and returns null.
		if(!configs.ContainsKey(key))
		{
			DebugEx.Error ("Can't find value for given key " + key + " from OnlineRewards");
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
		List<List<string>> fullConfigs = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "OnlineRewards");

		// The first row with an empty first cell ends the read.
		for(int i = 0, imax = fullConfigs.Count ; i < imax ; ++i)
		{
			if(fullConfigs[i][0] == string.Empty)
				break;

			// Create OnlineRewardsConfig configuration class
			// For optimization, I don't use foreach loop intentionally.
			OnlineRewardsConfig config = processConfigData(fullConfigs[i]);
			// A duplicate ID throws and stops loading the rows after it.
			configs.Add(config.ID, config);
		}
	}

	/// <summary>
	/// Parse configation data, save it to OnlineRewardsConfig configuration class.
	/// You may change config class and this function if you include data type, etc
	/// </summary>
	/// <param name="configData">Configuration data list that contains configuration data</param>
    /// <returns>OnlineRewardsConfig configuration class.</returns>
	private OnlineRewardsConfig processConfigData(List<string> configData)
	{
		// Create OnlineRewardsConfig configuration class
		OnlineRewardsConfig config = new OnlineRewardsConfig();

		try
		{
			// The row holds three prize and quantity pairs in columns 2 to 7, in that order. A row
			// with fewer columns fails at the first missing index.
			config.ID = TypeFunc.GetIntFromString(configData[0]);
			config.Condition = TypeFunc.GetIntFromString(configData[1]);
			config.Prize1 = TypeFunc.GetIntFromString(configData[2]);
			config.Quantity1 = TypeFunc.GetIntFromString(configData[3]);
			config.Prize2 = TypeFunc.GetIntFromString(configData[4]);
			config.Quantity2 = TypeFunc.GetIntFromString(configData[5]);
			config.Prize3 = TypeFunc.GetIntFromString(configData[6]);
			config.Quantity3 = TypeFunc.GetIntFromString(configData[7]);
		}
		catch (System.Exception ex)
		{
			// The error is logged and the partly filled row is still cached.
			Debug.LogError("config load exception: " + ex.ToString());
		}

		return config;
	}
}
