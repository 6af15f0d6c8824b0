using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// QidaoSubConfig Configuration Class
/// </summary>
public class QidaoSubConfig
{
	public int ID;
	public int IconItem;
	public int QidaoId;
}

/// <summary>
/// QidaoSubConfig Configuration Table
/// </summary>
public class QidaoSubTable
{
	/// <summary>
	/// Cache of QidaoSub rows, keyed by ID. It is loaded lazily.
	/// </summary>
	private Dictionary<int, QidaoSubConfig> configs;

	/// <summary>
	/// Return dictionary that contains all configuration.
	/// </summary>
    /// <returns>Dictionary which key is integer and value is QidaoSubConfig Config class.</returns>
	public Dictionary<int, QidaoSubConfig> GetConfig()
	{
		// The dictionary exists before loading, so the load is never retried.
		if(configs == null)
		{
			configs = new Dictionary<int, QidaoSubConfig>();
			loadConfigFromDB();
		}
		return configs;
	}
	
	/// <summary>
	/// Return QidaoSubConfig configuration class assoiciated with given key.
	/// If there is no configuration with given key, return null.
	/// </summary>
    /// <param name="key">Target key</param>
    /// <returns>QidaoSubConfig configuration class assoicated with given key.</returns>
	public QidaoSubConfig GetConfigByKey(int key)
	{
		if(configs == null)
		{
			configs = new Dictionary<int, QidaoSubConfig>();
			loadConfigFromDB();
		}
		// A missing key logs an error and returns null.
		if(!configs.ContainsKey(key))
		{
			DebugEx.Error ("Can't find value for given key " + key + " from QidaoSub");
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
		List<List<string>> fullConfigs = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "QidaoSub");

		// A row with an empty first cell stops the whole read.
		for(int i = 0, imax = fullConfigs.Count ; i < imax ; ++i)
		{
			if(fullConfigs[i][0] == string.Empty)
				break;

			// Create QidaoSubConfig configuration class
			// For optimization, I don't use foreach loop intentionally.
			QidaoSubConfig config = processConfigData(fullConfigs[i]);
			// A duplicate ID makes Add throw and ends loading.
			configs.Add(config.ID, config);
		}
	}

	/// <summary>
	/// Parse configation data, save it to QidaoSubConfig configuration class.
	/// You may change config class and this function if you include data type, etc
	/// </summary>
	/// <param name="configData">Configuration data list that contains configuration data</param>
    /// <returns>QidaoSubConfig configuration class.</returns>
	private QidaoSubConfig processConfigData(List<string> configData)
	{
		// Create QidaoSubConfig configuration class
		QidaoSubConfig config = new QidaoSubConfig();

		try
		{
			// The columns are ID, IconItem and QidaoId. This is the same order as QidaoSub2.
			config.ID = TypeFunc.GetIntFromString(configData[0]);
			config.IconItem = TypeFunc.GetIntFromString(configData[1]);
			config.QidaoId = TypeFunc.GetIntFromString(configData[2]);
		}
		catch (System.Exception ex)
		{
			// The row is logged and kept with defaults for the fields not read.
			Debug.LogError("config load exception: " + ex.ToString());
		}

		return config;
	}
}
