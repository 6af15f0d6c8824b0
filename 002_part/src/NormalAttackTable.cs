using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// NormalAttackConfig Configuration Class
/// </summary>
public class NormalAttackConfig
{
	public int ID;
	public string StartEffect;
	public int StartSound;
	public int StartDelay;
	public string FlyEffect;
	public int FlySpeed;
	public int CameraShake;
	public string HitEffect;
	public int HitSound;
	public string HitAction;
	public int SelectObject;
}

/// <summary>
/// NormalAttackConfig Configuration Table
/// </summary>
public class NormalAttackTable
{
	/// <summary>
	/// Cache of attack rows, keyed by ID. It is loaded on first access.
	/// </summary>
	private Dictionary<int, NormalAttackConfig> configs;

	/// <summary>
	/// Return dictionary that contains all configuration.
	/// </summary>
    /// <returns>Dictionary which key is integer and value is NormalAttackConfig Config class.</returns>
	public Dictionary<int, NormalAttackConfig> GetConfig()
	{
		// The cache is created before the load, so a failed load is not retried.
		if(configs == null)
		{
			configs = new Dictionary<int, NormalAttackConfig>();
			loadConfigFromDB();
		}
		return configs;
	}
	
	/// <summary>
	/// Return NormalAttackConfig configuration class assoiciated with given key.
	/// If there is no configuration with given key, return null.
	/// </summary>
    /// <param name="key">Target key</param>
    /// <returns>NormalAttackConfig configuration class assoicated with given key.</returns>
	public NormalAttackConfig GetConfigByKey(int key)
	{
		if(configs == null)
		{
			configs = new Dictionary<int, NormalAttackConfig>();
			loadConfigFromDB();
		}
		// An unknown ID logs an error and returns null.
		if(!configs.ContainsKey(key))
		{
			DebugEx.Error ("Can't find value for given key " + key + " from NormalAttack");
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
		List<List<string>> fullConfigs = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "NormalAttack");

		// Reading stops at the first row whose first cell is empty.
		for(int i = 0, imax = fullConfigs.Count ; i < imax ; ++i)
		{
			if(fullConfigs[i][0] == string.Empty)
				break;

			// Create NormalAttackConfig configuration class
			// For optimization, I don't use foreach loop intentionally.
			NormalAttackConfig config = processConfigData(fullConfigs[i]);
			// A repeated ID throws from Add and ends the load.
			configs.Add(config.ID, config);
		}
	}

	/// <summary>
	/// Parse configation data, save it to NormalAttackConfig configuration class.
	/// You may change config class and this function if you include data type, etc
	/// </summary>
	/// <param name="configData">Configuration data list that contains configuration data</param>
    /// <returns>NormalAttackConfig configuration class.</returns>
	private NormalAttackConfig processConfigData(List<string> configData)
	{
		// Create NormalAttackConfig configuration class
		NormalAttackConfig config = new NormalAttackConfig();

		try
		{
			// StartEffect, FlyEffect, HitEffect and HitAction are stored as raw strings. The other
			// fields are converted to integers.
			config.ID = TypeFunc.GetIntFromString(configData[0]);
			config.StartEffect = configData[1];
			config.StartSound = TypeFunc.GetIntFromString(configData[2]);
			config.StartDelay = TypeFunc.GetIntFromString(configData[3]);
			config.FlyEffect = configData[4];
			config.FlySpeed = TypeFunc.GetIntFromString(configData[5]);
			config.CameraShake = TypeFunc.GetIntFromString(configData[6]);
			config.HitEffect = configData[7];
			config.HitSound = TypeFunc.GetIntFromString(configData[8]);
			config.HitAction = configData[9];
			config.SelectObject = TypeFunc.GetIntFromString(configData[10]);
		}
		catch (System.Exception ex)
		{
			// A failing row is logged and still added, holding only the fields read before the
			// error.
			Debug.LogError("config load exception: " + ex.ToString());
		}

		return config;
	}
}
