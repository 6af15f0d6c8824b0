using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// QidaoSub2Config Configuration Class
/// </summary>
public class QidaoSub2Config
{
	public int ID;
	public int IconItem;
	public int QidaoId;
}

/// <summary>
/// QidaoSub2Config Configuration Table
/// </summary>
public class QidaoSub2Table
{
	/// <summary>
	/// Cache of QidaoSub2 rows, keyed by ID. It is loaded on first use.
	/// </summary>
	private Dictionary<int, QidaoSub2Config> configs;

	/// <summary>
	/// Return dictionary that contains all configuration.
	/// </summary>
    /// <returns>Dictionary which key is integer and value is QidaoSub2Config Config class.</returns>
	public Dictionary<int, QidaoSub2Config> GetConfig()
	{
		// Created before the load, so a failure partway leaves a partial cache that is never
		// refilled.
		if(configs == null)
		{
			configs = new Dictionary<int, QidaoSub2Config>();
			loadConfigFromDB();
		}
		return configs;
	}
	
	/// <summary>
	/// Return QidaoSub2Config configuration class assoiciated with given key.
	/// If there is no configuration with given key, return null.
	/// </summary>
    /// <param name="key">Target key</param>
    /// <returns>QidaoSub2Config configuration class assoicated with given key.</returns>
	public QidaoSub2Config GetConfigByKey(int key)
	{
		if(configs == null)
		{
			configs = new Dictionary<int, QidaoSub2Config>();
			loadConfigFromDB();
		}
		// An absent key logs an error and returns null.
		if(!configs.ContainsKey(key))
		{
			DebugEx.Error ("Can't find value for given key " + key + " from QidaoSub2");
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
		List<List<string>> fullConfigs = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "QidaoSub2");

		// The first row with an empty first cell ends the read.
		for(int i = 0, imax = fullConfigs.Count ; i < imax ; ++i)
		{
			if(fullConfigs[i][0] == string.Empty)
				break;

			// Create QidaoSub2Config configuration class
			// For optimization, I don't use foreach loop intentionally.
			QidaoSub2Config config = processConfigData(fullConfigs[i]);
			// Add throws on a repeated ID, ending the load.
			configs.Add(config.ID, config);
		}
	}

	/// <summary>
	/// Parse configation data, save it to QidaoSub2Config configuration class.
	/// You may change config class and this function if you include data type, etc
	/// </summary>
	/// <param name="configData">Configuration data list that contains configuration data</param>
    /// <returns>QidaoSub2Config configuration class.</returns>
	private QidaoSub2Config processConfigData(List<string> configData)
	{
		// Create QidaoSub2Config configuration class
		QidaoSub2Config config = new QidaoSub2Config();

		try
		{
			// The layout matches QidaoSub: ID, IconItem, QidaoId. The two tables are read from
			// different database tables.
			config.ID = TypeFunc.GetIntFromString(configData[0]);
			config.IconItem = TypeFunc.GetIntFromString(configData[1]);
			config.QidaoId = TypeFunc.GetIntFromString(configData[2]);
		}
		catch (System.Exception ex)
		{
			// The error is logged, and the row is still added with the fields read so far.
			Debug.LogError("config load exception: " + ex.ToString());
		}

		return config;
	}
}
