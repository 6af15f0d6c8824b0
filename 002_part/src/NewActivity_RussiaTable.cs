using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// NewActivity_RussiaConfig Configuration Class
/// </summary>
public class NewActivity_RussiaConfig
{
	/// <summary>
	/// 运营活动ID
	/// </summary>
	public int ID;
	/// <summary>
	/// 开服几天后开放
	/// </summary>
	public int Server;
	/// <summary>
	/// 活动类型
	/// </summary>
	public int TitleType;
	/// <summary>
	/// 是否可重复
	/// </summary>
	public int Repeat;
	/// <summary>
	/// 周期
	/// </summary>
	public int Cycle;
	/// <summary>
	/// 展示类型
	/// </summary>
	public int ShowType;
	/// <summary>
	/// 活动标题
	/// </summary>
	public string Title;
	/// <summary>
	/// 活动开启时间
	/// </summary>
	public string BeginTime;
	/// <summary>
	/// 活动结束时间
	/// </summary>
	public string EndTime;
	/// <summary>
	/// 活动持续时间
	/// </summary>
	public string TimeShow;
	/// <summary>
	/// 奖励领取开始时间
	/// </summary>
	public string RewardBeginTime;
	/// <summary>
	/// 奖励领取结束时间
	/// </summary>
	public string RewardEndTime;
	/// <summary>
	/// 条件显示类型
	/// </summary>
	public int VisibleType;
	/// <summary>
	/// 需要数值
	/// </summary>
	public int VisibleNum;
	/// <summary>
	/// 活动文本内容
	/// </summary>
	public string Message;
	public string ConditionWord;
	/// <summary>
	/// 事件类型1
	/// </summary>
	public int EventType1;
	/// <summary>
	/// 目标ID1
	/// </summary>
	public int Target1;
	/// <summary>
	/// 原始类型1
	/// </summary>
	public int InitType1;
	/// <summary>
	/// 初始值1
	/// </summary>
	public int InitValue1;
	/// <summary>
	/// 完成值1
	/// </summary>
	public int FinishValue1;
	/// <summary>
	/// 完成判断类型1
	/// </summary>
	public int CompareType1;
	/// <summary>
	/// 计数方式1
	/// </summary>
	public int CalType1;
	/// <summary>
	/// 事件类型2
	/// </summary>
	public int EventType2;
	/// <summary>
	/// 目标ID2
	/// </summary>
	public int Target2;
	/// <summary>
	/// 原始类型2
	/// </summary>
	public int InitType2;
	/// <summary>
	/// 初始值2
	/// </summary>
	public int InitValue2;
	/// <summary>
	/// 完成值2
	/// </summary>
	public int FinishValue2;
	/// <summary>
	/// 完成判断类型2
	/// </summary>
	public int CompareType2;
	/// <summary>
	/// 计数方式2
	/// </summary>
	public int CalType2;
	/// <summary>
	/// 跳转UI
	/// </summary>
	public int JumpUI;
	/// <summary>
	/// 领取前文本
	/// </summary>
	public string BeforeText;
	/// <summary>
	/// 领取后文本
	/// </summary>
	public string AfterText;
	/// <summary>
	/// 道具1
	/// </summary>
	public int Prize1;
	/// <summary>
	/// 数量1
	/// </summary>
	public int Quantity1;
	/// <summary>
	/// 道具2
	/// </summary>
	public int Prize2;
	/// <summary>
	/// 数量2
	/// </summary>
	public int Quantity2;
	/// <summary>
	/// 道具3
	/// </summary>
	public int Prize3;
	/// <summary>
	/// 数量3
	/// </summary>
	public int Quantity3;
	/// <summary>
	/// 道具4
	/// </summary>
	public int Prize4;
	/// <summary>
	/// 数量4
	/// </summary>
	public int Quantity4;
	/// <summary>
	/// 是否隐藏进度条
	/// </summary>
	public int ProgressHide;
}

/// <summary>
/// NewActivity_RussiaConfig Configuration Table
/// </summary>
public class NewActivity_RussiaTable
{
	/// <summary>
	/// Cache of all rows, keyed by ID. It stays null until the first call to GetConfig or
	/// GetConfigByKey, which then fills it once from the config database.
	/// </summary>
	private Dictionary<int, NewActivity_RussiaConfig> configs;

	/// <summary>
	/// Return dictionary that contains all configuration.
	/// </summary>
    /// <returns>Dictionary which key is integer and value is NewActivity_RussiaConfig Config class.</returns>
	public Dictionary<int, NewActivity_RussiaConfig> GetConfig()
	{
		// Lazy load. The dictionary is assigned before loadConfigFromDB runs, so if loading throws
		// partway, later calls see a non-null, partly filled cache and do not reload.
		if(configs == null)
		{
			configs = new Dictionary<int, NewActivity_RussiaConfig>();
			loadConfigFromDB();
		}
		// This is the live cache, not a copy. Anything a caller adds or removes changes what every
		// later lookup sees.
		return configs;
	}
	
	/// <summary>
	/// Return NewActivity_RussiaConfig configuration class assoiciated with given key.
	/// If there is no configuration with given key, return null.
	/// </summary>
    /// <param name="key">Target key</param>
    /// <returns>NewActivity_RussiaConfig configuration class assoicated with given key.</returns>
	public NewActivity_RussiaConfig GetConfigByKey(int key)
	{
		if(configs == null)
		{
			configs = new Dictionary<int, NewActivity_RussiaConfig>();
			loadConfigFromDB();
		}
		// A missing key is logged and returns null rather than throwing, so callers must check the
		// result for null.
		if(!configs.ContainsKey(key))
		{
			DebugEx.Error ("Can't find value for given key " + key + " from NewActivity_Russia");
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
		List<List<string>> fullConfigs = Singleton<DataBaseMG>.Ins.ReadFullTable(DatabaseType.ConfigDB, "NewActivity_Russia");

		// Rows are kept in table order. A row whose first cell is empty ends the read, so no row
		// after it is loaded, even if later rows have data.
		for(int i = 0, imax = fullConfigs.Count ; i < imax ; ++i)
		{
			if(fullConfigs[i][0] == string.Empty)
				break;

			// Create NewActivity_RussiaConfig configuration class
			// For optimization, I don't use foreach loop intentionally.
			NewActivity_RussiaConfig config = processConfigData(fullConfigs[i]);
			// Add throws on a duplicate ID, which stops the load and leaves the cache holding only
			// the rows before it.
			configs.Add(config.ID, config);
		}
	}

	/// <summary>
	/// Parse configation data, save it to NewActivity_RussiaConfig configuration class.
	/// You may change config class and this function if you include data type, etc
	/// </summary>
	/// <param name="configData">Configuration data list that contains configuration data</param>
    /// <returns>NewActivity_RussiaConfig configuration class.</returns>
	private NewActivity_RussiaConfig processConfigData(List<string> configData)
	{
		// Create NewActivity_RussiaConfig configuration class
		NewActivity_RussiaConfig config = new NewActivity_RussiaConfig();

		// Each index must match the column order of the NewActivity_Russia table. Inserting or
		// moving a column shifts every field after it.
		try
		{
			// ID comes first. If a later column fails to read, the fields set so far keep their
			// values and the rest stay at 0 or null.
			config.ID = TypeFunc.GetIntFromString(configData[0]);
			config.Server = TypeFunc.GetIntFromString(configData[1]);
			config.TitleType = TypeFunc.GetIntFromString(configData[2]);
			config.Repeat = TypeFunc.GetIntFromString(configData[3]);
			config.Cycle = TypeFunc.GetIntFromString(configData[4]);
			config.ShowType = TypeFunc.GetIntFromString(configData[5]);
			config.Title = configData[6];
			// BeginTime, EndTime, TimeShow and the reward times are kept as raw strings. Nothing
			// here parses them, so their format is left to the code that reads them.
			config.BeginTime = configData[7];
			config.EndTime = configData[8];
			config.TimeShow = configData[9];
			config.RewardBeginTime = configData[10];
			config.RewardEndTime = configData[11];
			config.VisibleType = TypeFunc.GetIntFromString(configData[12]);
			config.VisibleNum = TypeFunc.GetIntFromString(configData[13]);
			config.Message = configData[14];
			// ConditionWord is column 15 and is kept as the raw string, with no conversion.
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
			// A bad or short row is only logged. The half-filled config is still returned and
			// added under whatever ID was read, 0 if column 0 failed.
			Debug.LogError("config load exception: " + ex.ToString());
		}

		return config;
	}
}
