/*
 * Loads the NewActivity_FengLeiSDK table from the config database into typed rows keyed by ID, and
 * caches them on first use. GetConfig and GetConfigByKey both fill the cache lazily through
 * loadConfigFromDB. That method reads every row as a list of strings and passes each one to
 * processConfigData, which maps columns 0–41 by position onto a NewActivity_FengLeiSDKConfig.
 * Later calls return the same dictionary without reading the database again.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// One parsed row. Field order matches column order 0–41: time and text columns stay raw strings,
/// and every other column is parsed to int.
/// </summary>
public class NewActivity_FengLeiSDKConfig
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

public class NewActivity_FengLeiSDKTable
{
	/// <summary>
	/// Null until the first lookup and non-null afterwards, so each instance reads the table at
	/// most once.
	/// </summary>
	Dictionary<int, NewActivity_FengLeiSDKConfig> configs;

	/// <summary>
	/// Returns the cached dictionary itself, not a copy, so a caller that adds or removes entries
	/// changes what GetConfigByKey sees.
	/// </summary>
	public Dictionary<int, NewActivity_FengLeiSDKConfig> GetConfig()
	{
		if (configs == null)
		{
			// The dictionary is assigned before loading, so if loadConfigFromDB throws partway,
			// later calls keep the rows added so far and never reload.
			configs = new Dictionary<int, NewActivity_FengLeiSDKConfig>();
			loadConfigFromDB();
		}

		return configs;
	}

	/// <summary>
	/// For an unknown ID this logs an error and returns null rather than throwing, so callers must
	/// check for null.
	/// </summary>
	public NewActivity_FengLeiSDKConfig GetConfigByKey(int key)
	{
		if (configs == null)
		{
			configs = new Dictionary<int, NewActivity_FengLeiSDKConfig>();
			loadConfigFromDB();
		}

		if (!configs.ContainsKey(key))
		{
			DebugEx.Error("Can't find value for given key " + key + " from NewActivity_FengLeiSDK");
			return null;
		}
		return configs[key];
	}

	void loadConfigFromDB()
	{
		List<List<string>> configDatas = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "NewActivity_FengLeiSDK");

		int length = configDatas.Count;
		for(int i = 0; i < length; i++)
		{
			// Loading stops at the first row whose first cell is an empty string, and any rows
			// after it are ignored even if they hold data.
			if(configDatas[i][0] == string.Empty)
			{
				break;
			}

			NewActivity_FengLeiSDKConfig config = processConfigData(configDatas[i]);
			// Dictionary.Add throws ArgumentException on a repeated ID, and nothing here catches
			// it, so it reaches whoever called GetConfig or GetConfigByKey.
			configs.Add(config.ID, config);
		}
	}

	private NewActivity_FengLeiSDKConfig processConfigData(List<string> configData)
	{
		NewActivity_FengLeiSDKConfig result = new NewActivity_FengLeiSDKConfig();

		try
		{
			result.ID = TypeFunc.GetIntFromString(configData[0]);
			result.Server = TypeFunc.GetIntFromString(configData[1]);
			result.TitleType = TypeFunc.GetIntFromString(configData[2]);
			result.Repeat = TypeFunc.GetIntFromString(configData[3]);
			result.Cycle = TypeFunc.GetIntFromString(configData[4]);
			result.ShowType = TypeFunc.GetIntFromString(configData[5]);
			// Text and time columns are copied as strings, with no parsing or checking here.
			result.Title = configData[6];
			result.BeginTime = configData[7];
			result.EndTime = configData[8];
			result.TimeShow = configData[9];
			result.RewardBeginTime = configData[10];
			result.RewardEndTime = configData[11];
			result.VisibleType = TypeFunc.GetIntFromString(configData[12]);
			result.VisibleNum = TypeFunc.GetIntFromString(configData[13]);
			result.Message = configData[14];
			result.ConditionWord = configData[15];
			result.EventType1 = TypeFunc.GetIntFromString(configData[16]);
			result.Target1 = TypeFunc.GetIntFromString(configData[17]);
			result.InitType1 = TypeFunc.GetIntFromString(configData[18]);
			result.InitValue1 = TypeFunc.GetIntFromString(configData[19]);
			result.FinishValue1 = TypeFunc.GetIntFromString(configData[20]);
			result.CompareType1 = TypeFunc.GetIntFromString(configData[21]);
			result.CalType1 = TypeFunc.GetIntFromString(configData[22]);
			result.EventType2 = TypeFunc.GetIntFromString(configData[23]);
			result.Target2 = TypeFunc.GetIntFromString(configData[24]);
			result.InitType2 = TypeFunc.GetIntFromString(configData[25]);
			result.InitValue2 = TypeFunc.GetIntFromString(configData[26]);
			result.FinishValue2 = TypeFunc.GetIntFromString(configData[27]);
			result.CompareType2 = TypeFunc.GetIntFromString(configData[28]);
			result.CalType2 = TypeFunc.GetIntFromString(configData[29]);
			result.JumpUI = TypeFunc.GetIntFromString(configData[30]);
			result.BeforeText = configData[31];
			result.AfterText = configData[32];
			result.Prize1 = TypeFunc.GetIntFromString(configData[33]);
			result.Quantity1 = TypeFunc.GetIntFromString(configData[34]);
			result.Prize2 = TypeFunc.GetIntFromString(configData[35]);
			result.Quantity2 = TypeFunc.GetIntFromString(configData[36]);
			result.Prize3 = TypeFunc.GetIntFromString(configData[37]);
			result.Quantity3 = TypeFunc.GetIntFromString(configData[38]);
			result.Prize4 = TypeFunc.GetIntFromString(configData[39]);
			result.Quantity4 = TypeFunc.GetIntFromString(configData[40]);
			result.ProgressHide = TypeFunc.GetIntFromString(configData[41]);
		}
		catch(Exception ce)
		{
			// An exception from any column, such as an index past the end of a short row, is only
			// logged, and the half-filled object is still returned and added. For example, a
			// 20-cell row fills ID through InitValue1 (index 19), then configData[20] throws, so
			// FinishValue1 onward stay 0 or null.
			UnityEngine.Debug.LogError("config load exception: " + ce.ToString());
		}

		return result;
	}
}
