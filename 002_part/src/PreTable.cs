using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// PreConfig Configuration Class
/// </summary>
public class PreConfig
{
	public int ID;
	public int Times;
	public string Pre;
	public string Last;
	public int LastTime;
	public string Post;
}

/// <summary>
/// PreConfig Configuration Table
/// </summary>
public class PreTable
{
	/// <summary>
	/// Cache of prompt rows, keyed by ID. It is filled on first access.
	/// </summary>
	private Dictionary<int, PreConfig> configs;

	/// <summary>
	/// Return dictionary that contains all configuration.
	/// </summary>
    /// <returns>Dictionary which key is integer and value is PreConfig Config class.</returns>
	public Dictionary<int, PreConfig> GetConfig()
	{
		// The cache is set before the load, so the load runs only once even if it fails.
		if(configs == null)
		{
			configs = new Dictionary<int, PreConfig>();
			loadConfigFromDB();
		}
		return configs;
	}
	
	/// <summary>
	/// Return PreConfig configuration class assoiciated with given key.
	/// If there is no configuration with given key, return null.
	/// </summary>
    /// <param name="key">Target key</param>
    /// <returns>PreConfig configuration class assoicated with given key.</returns>
	public PreConfig GetConfigByKey(int key)
	{
		if(configs == null)
		{
			configs = new Dictionary<int, PreConfig>();
			loadConfigFromDB();
		}
		// An unknown ID logs an error and returns null.
		if(!configs.ContainsKey(key))
		{
			DebugEx.Error ("Can't find value for given key " + key + " from Pre");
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
		List<List<string>> fullConfigs = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "Pre");

		// Reading halts at the first row whose first cell is empty.
		for(int i = 0, imax = fullConfigs.Count ; i < imax ; ++i)
		{
			if(fullConfigs[i][0] == string.Empty)
				break;

			// Create PreConfig configuration class
			// For optimization, I don't use foreach loop intentionally.
			PreConfig config = processConfigData(fullConfigs[i]);
			// A repeated ID throws from Add and ends loading.
			configs.Add(config.ID, config);
		}
	}

	/// <summary>
	/// Parse configation data, save it to PreConfig configuration class.
	/// You may change config class and this function if you include data type, etc
	/// </summary>
	/// <param name="configData">Configuration data list that contains configuration data</param>
    /// <returns>PreConfig configuration class.</returns>
	private PreConfig processConfigData(List<string> configData)
	{
		// Create PreConfig configuration class
		PreConfig config = new PreConfig();

		try
		{
			// Times and LastTime are integers. Pre, Last and Post stay raw strings.
			config.ID = TypeFunc.GetIntFromString(configData[0]);
			config.Times = TypeFunc.GetIntFromString(configData[1]);
			config.Pre = configData[2];
			config.Last = configData[3];
			config.LastTime = TypeFunc.GetIntFromString(configData[4]);
			config.Post = configData[5];
		}
		catch (System.Exception ex)
		{
			// Errors are logged, and the partly read row is still cached.
			Debug.LogError("config load exception: " + ex.ToString());
		}

		return config;
	}
}
