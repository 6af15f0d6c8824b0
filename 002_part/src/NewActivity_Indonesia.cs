/*
 * Turns the NewActivity_Indonesia config table into NewActivity_IndonesiaConfig objects keyed by
 * ID, loaded once and then cached. The first call to GetConfig or GetConfigByKey runs
 * loadConfigFromDB, which reads all rows as strings and passes each to processConfigData. That
 * method maps 38 columns, indices 0–37, by position; this layout has no reward-time or visibility
 * columns, so Message sits at index 10.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// One row of the table. Field order matches column order 0–37; time and text columns stay strings
/// and the others become ints.
/// </summary>
public class NewActivity_IndonesiaConfig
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

public class NewActivity_IndonesiaTable
{
	/// <summary>
	/// Null until first use; once set, the table is not read again by this instance.
	/// </summary>
	Dictionary<int, NewActivity_IndonesiaConfig> configs;

	/// <summary>
	/// Returns the cached dictionary itself, so changes made by a caller persist for every later
	/// lookup.
	/// </summary>
	public Dictionary<int, NewActivity_IndonesiaConfig> GetConfig()
	{
		if (configs == null)
		{
			// Assigning before loading means that a load which throws partway leaves a partial
			// cache that is never reloaded.
			configs = new Dictionary<int, NewActivity_IndonesiaConfig>();
			loadConfigFromDB();
		}

		return configs;
	}

	/// <summary>
	/// An unknown key logs an error and returns null, so callers must handle null.
	/// </summary>
	public NewActivity_IndonesiaConfig GetConfigByKey(int key)
	{
		if (configs == null)
		{
			configs = new Dictionary<int, NewActivity_IndonesiaConfig>();
			loadConfigFromDB();
		}

		if (!configs.ContainsKey(key))
		{
			DebugEx.Error("Can't find value for given key " + key + " from NewActivity_Indonesia");
			return null;
		}
		return configs[key];
	}

	void loadConfigFromDB()
	{
		List<List<string>> configDatas = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "NewActivity_Indonesia");

		int length = configDatas.Count;
		for(int i = 0; i < length; i++)
		{
			// The first row with an empty first cell ends the load; rows after it are not read.
			if(configDatas[i][0] == string.Empty)
			{
				break;
			}

			NewActivity_IndonesiaConfig config = processConfigData(configDatas[i]);
			// Two rows with the same ID make Dictionary.Add throw ArgumentException, which escapes
			// to the getter's caller.
			configs.Add(config.ID, config);
		}
	}

	private NewActivity_IndonesiaConfig processConfigData(List<string> configData)
	{
		NewActivity_IndonesiaConfig result = new NewActivity_IndonesiaConfig();

		try
		{
			result.ID = TypeFunc.GetIntFromString(configData[0]);
			result.Server = TypeFunc.GetIntFromString(configData[1]);
			result.TitleType = TypeFunc.GetIntFromString(configData[2]);
			result.Repeat = TypeFunc.GetIntFromString(configData[3]);
			result.Cycle = TypeFunc.GetIntFromString(configData[4]);
			result.ShowType = TypeFunc.GetIntFromString(configData[5]);
			// Text and time columns are copied without parsing.
			result.Title = configData[6];
			result.BeginTime = configData[7];
			result.EndTime = configData[8];
			result.TimeShow = configData[9];
			result.Message = configData[10];
			result.ConditionWord = configData[11];
			result.EventType1 = TypeFunc.GetIntFromString(configData[12]);
			result.Target1 = TypeFunc.GetIntFromString(configData[13]);
			result.InitType1 = TypeFunc.GetIntFromString(configData[14]);
			result.InitValue1 = TypeFunc.GetIntFromString(configData[15]);
			result.FinishValue1 = TypeFunc.GetIntFromString(configData[16]);
			result.CompareType1 = TypeFunc.GetIntFromString(configData[17]);
			result.CalType1 = TypeFunc.GetIntFromString(configData[18]);
			result.EventType2 = TypeFunc.GetIntFromString(configData[19]);
			result.Target2 = TypeFunc.GetIntFromString(configData[20]);
			result.InitType2 = TypeFunc.GetIntFromString(configData[21]);
			result.InitValue2 = TypeFunc.GetIntFromString(configData[22]);
			result.FinishValue2 = TypeFunc.GetIntFromString(configData[23]);
			result.CompareType2 = TypeFunc.GetIntFromString(configData[24]);
			result.CalType2 = TypeFunc.GetIntFromString(configData[25]);
			result.JumpUI = TypeFunc.GetIntFromString(configData[26]);
			result.BeforeText = configData[27];
			result.AfterText = configData[28];
			result.Prize1 = TypeFunc.GetIntFromString(configData[29]);
			result.Quantity1 = TypeFunc.GetIntFromString(configData[30]);
			result.Prize2 = TypeFunc.GetIntFromString(configData[31]);
			result.Quantity2 = TypeFunc.GetIntFromString(configData[32]);
			result.Prize3 = TypeFunc.GetIntFromString(configData[33]);
			result.Quantity3 = TypeFunc.GetIntFromString(configData[34]);
			result.Prize4 = TypeFunc.GetIntFromString(configData[35]);
			result.Quantity4 = TypeFunc.GetIntFromString(configData[36]);
			result.ProgressHide = TypeFunc.GetIntFromString(configData[37]);
		}
		catch(Exception ce)
		{
			// An exception on any column is logged, and the partial object is still returned and
			// added. For example, a 20-cell row fills ID through EventType2 (index 19), then
			// configData[20] throws, so Target2 onward stay 0 or null.
			UnityEngine.Debug.LogError("config load exception: " + ce.ToString());
		}

		return result;
	}
}
