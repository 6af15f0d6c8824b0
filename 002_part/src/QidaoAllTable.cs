using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// QidaoAllConfig Configuration Class
/// </summary>
public class QidaoAllConfig
{
	public int ID;
	public int SubType;
	public int IconItem;
	public int FreeItemDropFirst;
	public int ItemDropFirst;
	public int FreeItemDrop;
	public int ItemDrop;
	public int Vip1ItemDrop;
	public int Vip2ItemDrop;
	public int Vip3ItemDrop;
	public int Vip4ItemDrop;
	public int Vip5ItemDrop;
	public int Vip6ItemDrop;
	public int Vip7ItemDrop;
	public int Vip8ItemDrop;
	public int Vip9ItemDrop;
	public int Vip10ItemDrop;
}

/// <summary>
/// QidaoAllConfig Configuration Table
/// </summary>
public class QidaoAllTable
{
	/// <summary>
	/// Cache of prayer draw rows, keyed by ID. It is filled lazily from QidaoAll.
	/// </summary>
	private Dictionary<int, QidaoAllConfig> configs;

	/// <summary>
	/// Return dictionary that contains all configuration.
	/// </summary>
    /// <returns>Dictionary which key is integer and value is QidaoAllConfig Config class.</returns>
	public Dictionary<int, QidaoAllConfig> GetConfig()
	{
		// Created before loading, so a load that throws is not repeated on later calls.
		if(configs == null)
		{
			configs = new Dictionary<int, QidaoAllConfig>();
			loadConfigFromDB();
		}
		return configs;
	}
	
	/// <summary>
	/// Return QidaoAllConfig configuration class assoiciated with given key.
	/// If there is no configuration with given key, return null.
	/// </summary>
    /// <param name="key">Target key</param>
    /// <returns>QidaoAllConfig configuration class assoicated with given key.</returns>
	public QidaoAllConfig GetConfigByKey(int key)
	{
		if(configs == null)
		{
			configs = new Dictionary<int, QidaoAllConfig>();
			loadConfigFromDB();
		}
		// A missing ID logs an error and returns null.
		if(!configs.ContainsKey(key))
		{
			DebugEx.Error ("Can't find value for given key " + key + " from QidaoAll");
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
		List<List<string>> fullConfigs = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "QidaoAll");

		// Loading stops at the first row with an empty first cell.
		for(int i = 0, imax = fullConfigs.Count ; i < imax ; ++i)
		{
			if(fullConfigs[i][0] == string.Empty)
				break;

			// Create QidaoAllConfig configuration class
			// For optimization, I don't use foreach loop intentionally.
			QidaoAllConfig config = processConfigData(fullConfigs[i]);
			// A duplicate ID throws and truncates the load.
			configs.Add(config.ID, config);
		}
	}

	/// <summary>
	/// Parse configation data, save it to QidaoAllConfig configuration class.
	/// You may change config class and this function if you include data type, etc
	/// </summary>
	/// <param name="configData">Configuration data list that contains configuration data</param>
    /// <returns>QidaoAllConfig configuration class.</returns>
	private QidaoAllConfig processConfigData(List<string> configData)
	{
		// Create QidaoAllConfig configuration class
		QidaoAllConfig config = new QidaoAllConfig();

		try
		{
			// Columns 7 to 16 map to VIP tiers 1 to 10 in order. For example, Vip3ItemDrop comes
			// from column 9. A new tier needs both a field and an index here.
			config.ID = TypeFunc.GetIntFromString(configData[0]);
			config.SubType = TypeFunc.GetIntFromString(configData[1]);
			config.IconItem = TypeFunc.GetIntFromString(configData[2]);
			config.FreeItemDropFirst = TypeFunc.GetIntFromString(configData[3]);
			config.ItemDropFirst = TypeFunc.GetIntFromString(configData[4]);
			config.FreeItemDrop = TypeFunc.GetIntFromString(configData[5]);
			config.ItemDrop = TypeFunc.GetIntFromString(configData[6]);
			config.Vip1ItemDrop = TypeFunc.GetIntFromString(configData[7]);
			config.Vip2ItemDrop = TypeFunc.GetIntFromString(configData[8]);
			config.Vip3ItemDrop = TypeFunc.GetIntFromString(configData[9]);
			config.Vip4ItemDrop = TypeFunc.GetIntFromString(configData[10]);
			config.Vip5ItemDrop = TypeFunc.GetIntFromString(configData[11]);
			config.Vip6ItemDrop = TypeFunc.GetIntFromString(configData[12]);
			config.Vip7ItemDrop = TypeFunc.GetIntFromString(configData[13]);
			config.Vip8ItemDrop = TypeFunc.GetIntFromString(configData[14]);
			config.Vip9ItemDrop = TypeFunc.GetIntFromString(configData[15]);
			config.Vip10ItemDrop = TypeFunc.GetIntFromString(configData[16]);
		}
		catch (System.Exception ex)
		{
			// A short row is logged, and the VIP fields past its end stay 0.
			Debug.LogError("config load exception: " + ex.ToString());
		}

		return config;
	}
}
