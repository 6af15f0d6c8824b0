using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// PodNameConfig Configuration Class
/// </summary>
public class PodNameConfig
{
	public string RandomName3;
	public string RandomName4;
}

/// <summary>
/// PodNameConfig Configuration Table
/// </summary>
public class PodNameTable
{
	/// <summary>
	/// The key is the RandomName3 string, not an integer ID. Lookups are case-sensitive, because
	/// the dictionary uses default string comparison.
	/// </summary>
	private Dictionary<string, PodNameConfig> configs;

	/// <summary>
	/// Return dictionary that contains all configuration.
	/// </summary>
    /// <returns>Dictionary which key is string and value is PodNameConfig Config class.</returns>
	public Dictionary<string, PodNameConfig> GetConfig()
	{
		// The cache is created before loading, so a load that throws partway is not retried.
		if(configs == null)
		{
			configs = new Dictionary<string, PodNameConfig>();
			loadConfigFromDB();
		}
		return configs;
	}
	
	/// <summary>
	/// Return PodNameConfig configuration class assoiciated with given key.
	/// If there is no configuration with given key, return null.
	/// </summary>
    /// <param name="key">Target key</param>
    /// <returns>PodNameConfig configuration class assoicated with given key.</returns>
	public PodNameConfig GetConfigByKey(string key)
	{
		if(configs == null)
		{
			configs = new Dictionary<string, PodNameConfig>();
			loadConfigFromDB();
		}
		// An unknown name logs an error and returns null.
		if(!configs.ContainsKey(key))
		{
			DebugEx.Error ("Can't find value for given key " + key + " from PodName");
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
		List<List<string>> fullConfigs = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "PodName");

		for(int i = 0, imax = fullConfigs.Count ; i < imax ; ++i)
		{
			// The empty-first-cell check also stops a row from being added with an empty key. It
			// ends the whole read rather than skipping the row.
			if(fullConfigs[i][0] == string.Empty)
				break;

			// Create PodNameConfig configuration class
			// For optimization, I don't use foreach loop intentionally.
			PodNameConfig config = processConfigData(fullConfigs[i]);
			// Two rows with the same RandomName3 make Add throw. RandomName4 values may repeat,
			// because only column 0 is the key.
			configs.Add(config.RandomName3, config);
		}
	}

	/// <summary>
	/// Parse configation data, save it to PodNameConfig configuration class.
	/// You may change config class and this function if you include data type, etc
	/// </summary>
	/// <param name="configData">Configuration data list that contains configuration data</param>
    /// <returns>PodNameConfig configuration class.</returns>
	private PodNameConfig processConfigData(List<string> configData)
	{
		// Create PodNameConfig configuration class
		PodNameConfig config = new PodNameConfig();

		try
		{
			config.RandomName3 = configData[0];
			config.RandomName4 = configData[1];
		}
		catch (System.Exception ex)
		{
			// If column 1 is missing, the row is still added with RandomName4 left null.
			Debug.LogError("config load exception: " + ex.ToString());
		}

		return config;
	}
}
