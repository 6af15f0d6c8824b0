using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// NewActivity_TestConfig Configuration Class
/// </summary>
public class NewActivity_TestConfig
{
	public int ID;
	public int Server;
	public int TitleType;
	public int Repeat;
	public int Cycle;
	public int ShowType;
	public string Title;
	public string BeginTime;
	public string EndTime;
	public string TimeShow;
	public string RewardBeginTime;
	public string RewardEndTime;
	public int VisibleType;
	public int VisibleNum;
	public string Message;
	public string ConditionWord;
	public int EventType1;
	public int Target1;
	public int InitType1;
	public int InitValue1;
	public int FinishValue1;
	public int CompareType1;
	public int CalType1;
	public int EventType2;
	public int Target2;
	public int InitType2;
	public int InitValue2;
	public int FinishValue2;
	public int CompareType2;
	public int CalType2;
	public int JumpUI;
	public string BeforeText;
	public string AfterText;
	public int Prize1;
	public int Quantity1;
	public int Prize2;
	public int Quantity2;
	public int Prize3;
	public int Quantity3;
	public int Prize4;
	public int Quantity4;
	public int ProgressHide;
}

/// <summary>
/// NewActivity_TestConfig Configuration Table
/// </summary>
public class NewActivity_TestTable
{
	/// <summary>
	/// Cache of all rows, keyed by ID. It is filled once, on first use, from the NewActivity_Test
	/// table.
	/// </summary>
	private Dictionary<int, NewActivity_TestConfig> configs;

	/// <summary>
	/// Return dictionary that contains all configuration.
	/// </summary>
    /// <returns>Dictionary which key is integer and value is NewActivity_TestConfig Config class.</returns>
	public Dictionary<int, NewActivity_TestConfig> GetConfig()
	{
		// The dictionary is created before loading, so a load that throws partway leaves a partial
		// cache that is never reloaded.
		if(configs == null)
		{
			configs = new Dictionary<int, NewActivity_TestConfig>();
			loadConfigFromDB();
		}
		// This returns the shared cache itself, so changes made by callers persist.
		return configs;
	}
	
	/// <summary>
	/// Return NewActivity_TestConfig configuration class assoiciated with given key.
	/// If there is no configuration with given key, return null.
	/// </summary>
    /// <param name="key">Target key</param>
    /// <returns>NewActivity_TestConfig configuration class assoicated with given key.</returns>
	public NewActivity_TestConfig GetConfigByKey(int key)
	{
		if(configs == null)
		{
			configs = new Dictionary<int, NewActivity_TestConfig>();
			loadConfigFromDB();
		}
		// A missing key logs an error and returns null.
		if(!configs.ContainsKey(key))
		{
			DebugEx.Error ("Can't find value for given key " + key + " from NewActivity_Test");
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
		List<List<string>> fullConfigs = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "NewActivity_Test");

		// A row with an empty first cell stops the read. Every row after it is ignored.
		for(int i = 0, imax = fullConfigs.Count ; i < imax ; ++i)
		{
			if(fullConfigs[i][0] == string.Empty)
				break;

			// Create NewActivity_TestConfig configuration class
			// For optimization, I don't use foreach loop intentionally.
			NewActivity_TestConfig config = processConfigData(fullConfigs[i]);
			// A duplicate ID makes Add throw and ends the load at that row.
			configs.Add(config.ID, config);
		}
	}

	/// <summary>
	/// Parse configation data, save it to NewActivity_TestConfig configuration class.
	/// You may change config class and this function if you include data type, etc
	/// </summary>
	/// <param name="configData">Configuration data list that contains configuration data</param>
    /// <returns>NewActivity_TestConfig configuration class.</returns>
	private NewActivity_TestConfig processConfigData(List<string> configData)
	{
		// Create NewActivity_TestConfig configuration class
		NewActivity_TestConfig config = new NewActivity_TestConfig();

		try
		{
			// The column indices follow the NewActivity_Test layout, which matches the
			// NewActivity_Russia layout field for field. Both mappings must change together if the
			// shared columns change.
			config.ID = TypeFunc.GetIntFromString(configData[0]);
			config.Server = TypeFunc.GetIntFromString(configData[1]);
			config.TitleType = TypeFunc.GetIntFromString(configData[2]);
			config.Repeat = TypeFunc.GetIntFromString(configData[3]);
			config.Cycle = TypeFunc.GetIntFromString(configData[4]);
			config.ShowType = TypeFunc.GetIntFromString(configData[5]);
			config.Title = configData[6];
			config.BeginTime = configData[7];
			config.EndTime = configData[8];
			config.TimeShow = configData[9];
			config.RewardBeginTime = configData[10];
			config.RewardEndTime = configData[11];
			config.VisibleType = TypeFunc.GetIntFromString(configData[12]);
			config.VisibleNum = TypeFunc.GetIntFromString(configData[13]);
			config.Message = configData[14];
			config.ConditionWord = configData[15];
			config.EventType1 = TypeFunc.GetIntFromString(configData[16]);
			config.Target1 = TypeFunc.GetIntFromString(configData[17]);
			config.InitType1 = TypeFunc.GetIntFromString(configData[18]);
			config.InitValue1 = TypeFunc.GetIntFromString(configData[19]);
			config.FinishValue1 = TypeFunc.GetIntFromString(configData[20]);
			config.CompareType1 = TypeFunc.GetIntFromString(configData[21]);
			config.CalType1 = TypeFunc.GetIntFromString(configData[22]);
			config.EventType2 = TypeFunc.GetIntFromString(configData[23]);
			config.Target2 = TypeFunc.GetIntFromString(configData[24]);
			config.InitType2 = TypeFunc.GetIntFromString(configData[25]);
			config.InitValue2 = TypeFunc.GetIntFromString(configData[26]);
			config.FinishValue2 = TypeFunc.GetIntFromString(configData[27]);
			config.CompareType2 = TypeFunc.GetIntFromString(configData[28]);
			config.CalType2 = TypeFunc.GetIntFromString(configData[29]);
			config.JumpUI = TypeFunc.GetIntFromString(configData[30]);
			config.BeforeText = configData[31];
			config.AfterText = configData[32];
			config.Prize1 = TypeFunc.GetIntFromString(configData[33]);
			config.Quantity1 = TypeFunc.GetIntFromString(configData[34]);
			config.Prize2 = TypeFunc.GetIntFromString(configData[35]);
			config.Quantity2 = TypeFunc.GetIntFromString(configData[36]);
			config.Prize3 = TypeFunc.GetIntFromString(configData[37]);
			config.Quantity3 = TypeFunc.GetIntFromString(configData[38]);
			config.Prize4 = TypeFunc.GetIntFromString(configData[39]);
			config.Quantity4 = TypeFunc.GetIntFromString(configData[40]);
			config.ProgressHide = TypeFunc.GetIntFromString(configData[41]);
		}
		catch (System.Exception ex)
		{
			// Parse errors are logged, not rethrown. The row is still returned with the fields
			// read so far, and the rest stay at 0 or null.
			Debug.LogError("config load exception: " + ex.ToString());
		}

		return config;
	}
}
