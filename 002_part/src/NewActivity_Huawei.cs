/*
 * Reads the NewActivity_Huawei table from the config database and caches its rows in a dictionary
 * keyed by ID. Both public getters trigger loadConfigFromDB on first use. That method walks the
 * rows in order and converts each one through processConfigData, which reads columns 0–41 by fixed
 * position into a NewActivity_HuaweiConfig. After that, the same cached dictionary answers every
 * call.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// One table row. Fields follow column order 0–41; time and text columns are kept as strings and
/// the rest are parsed to int.
/// </summary>
public class NewActivity_HuaweiConfig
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

public class NewActivity_HuaweiTable
{
	/// <summary>
	/// Stays null until either getter first runs, which guarantees a single load per table
	/// instance.
	/// </summary>
	Dictionary<int, NewActivity_HuaweiConfig> configs;

	/// <summary>
	/// Hands out the live cached dictionary, so any change a caller makes to it is seen by every
	/// later lookup.
	/// </summary>
	public Dictionary<int, NewActivity_HuaweiConfig> GetConfig()
	{
		if (configs == null)
		{
			// Because the field is set before loading, a load that throws midway leaves a partly
			// filled cache that is never retried.
			configs = new Dictionary<int, NewActivity_HuaweiConfig>();
			loadConfigFromDB();
		}

		return configs;
	}

	/// <summary>
	/// A missing key is logged and yields null instead of an exception, so callers need a null
	/// check.
	/// </summary>
	public NewActivity_HuaweiConfig GetConfigByKey(int key)
	{
		if (configs == null)
		{
			configs = new Dictionary<int, NewActivity_HuaweiConfig>();
			loadConfigFromDB();
		}

		if (!configs.ContainsKey(key))
		{
			DebugEx.Error("Can't find value for given key " + key + " from NewActivity_Huawei");
			return null;
		}
		return configs[key];
	}

	void loadConfigFromDB()
	{
		List<List<string>> configDatas = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "NewActivity_Huawei");

		int length = configDatas.Count;
		for(int i = 0; i < length; i++)
		{
			// An empty first cell ends the load, so filled rows placed after such a row are never
			// read.
			if(configDatas[i][0] == string.Empty)
			{
				break;
			}

			NewActivity_HuaweiConfig config = processConfigData(configDatas[i]);
			// A duplicate ID makes Dictionary.Add throw ArgumentException. It is not caught here
			// and propagates out of the getter that triggered the load.
			configs.Add(config.ID, config);
		}
	}

	private NewActivity_HuaweiConfig processConfigData(List<string> configData)
	{
		NewActivity_HuaweiConfig result = new NewActivity_HuaweiConfig();

		try
		{
			result.ID = TypeFunc.GetIntFromString(configData[0]);
			result.Server = TypeFunc.GetIntFromString(configData[1]);
			result.TitleType = TypeFunc.GetIntFromString(configData[2]);
			result.Repeat = TypeFunc.GetIntFromString(configData[3]);
			result.Cycle = TypeFunc.GetIntFromString(configData[4]);
			result.ShowType = TypeFunc.GetIntFromString(configData[5]);
			// String columns are stored exactly as read, with no parsing or validation.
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
			// Any exception while mapping columns is logged, and the partly built object is still
			// returned and stored. For example, a row of 20 cells fills ID through InitValue1
			// (index 19), then configData[20] throws, leaving FinishValue1 and later fields at 0
			// or null.
			UnityEngine.Debug.LogError("config load exception: " + ce.ToString());
		}

		return result;
	}
}
