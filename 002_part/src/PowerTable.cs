using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// PowerConfig Configuration Class
/// </summary>
public class PowerConfig
{
	public int ID;
	public int Level;
	public int IdealPower;
}

/// <summary>
/// PowerConfig Configuration Table
/// </summary>
public class PowerTable
{
	/// <summary>
	/// Cache of power rows, keyed by ID. Level is a separate column, so looking up by level
	/// requires scanning GetConfig.
	/// </summary>
	private Dictionary<int, PowerConfig> configs;

	/// <summary>
	/// Return dictionary that contains all configuration.
	/// </summary>
    /// <returns>Dictionary which key is integer and value is PowerConfig Config class.</returns>
	public Dictionary<int, PowerConfig> GetConfig()
	{
		// The dictionary is made before loading, so a failed load leaves a partial cache.
		if(configs == null)
		{
			configs = new Dictionary<int, PowerConfig>();
			loadConfigFromDB();
		}
		return configs;
	}
	
	/// <summary>
	/// Return PowerConfig configuration class assoiciated with given key.
	/// If there is no configuration with given key, return null.
	/// </summary>
    /// <param name="key">Target key</param>
    /// <returns>PowerConfig configuration class assoicated with given key.</returns>
	public PowerConfig GetConfigByKey(int key)
	{
		if(configs == null)
		{
			configs = new Dictionary<int, PowerConfig>();
			loadConfigFromDB();
		}
		// A missing ID logs an error and returns null.
		if(!configs.ContainsKey(key))
		{
			DebugEx.Error ("Can't find value for given key " + key + " from Power");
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
		List<List<string>> fullConfigs = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "Power");

		// The first row with an empty first cell ends the read.
		for(int i = 0, imax = fullConfigs.Count ; i < imax ; ++i)
		{
			if(fullConfigs[i][0] == string.Empty)
				break;

			// Create PowerConfig configuration class
			// For optimization, I don't use foreach loop intentionally.
			PowerConfig config = processConfigData(fullConfigs[i]);
			// A duplicate ID throws and stops the load.
			configs.Add(config.ID, config);
		}
	}

	/// <summary>
	/// Parse configation data, save it to PowerConfig configuration class.
	/// You may change config class and this function if you include data type, etc
	/// </summary>
	/// <param name="configData">Configuration data list that contains configuration data</param>
    /// <returns>PowerConfig configuration class.</returns>
	private PowerConfig processConfigData(List<string> configData)
	{
		// Create PowerConfig configuration class
		PowerConfig config = new PowerConfig();

		try
		{
			// The columns are ID, Level and IdealPower, in that order.
			config.ID = TypeFunc.GetIntFromString(configData[0]);
			config.Level = TypeFunc.GetIntFromString(configData[1]);
			config.IdealPower = TypeFunc.GetIntFromString(configData[2]);
		}
		catch (System.Exception ex)
		{
			// Failures are logged, and the row is kept with defaults for the unread fields.
			Debug.LogError("config load exception: " + ex.ToString());
		}

		return config;
	}
}
