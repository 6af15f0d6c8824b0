/*
 * Keeps the activity ("NewActivity") state in DataCenter.m_NewActivityData, keyed by activity tid,
 * and answers the UI's questions about it. setNewActivityInfo rebuilds everything from a server
 * response. It first unregisters the old game-event logic, then rebuilds configs, progress and
 * reward history, and finally registers event logic for each activity that is not done. That logic
 * reports progress through UpdateNewActivity(object) and completion through ArchieveNewActivity,
 * while server pushes arrive through updateNewActivityInfo. The query methods derive claimable,
 * claimed and open states from the HasDone and HasGetReward flags, plus a time window for ranking
 * activities.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using Cmd;

public class NewActivityMG : Singleton<NewActivityMG>
{
	/// <summary>
	/// These are the server's state values. Any other value leaves an activity's HasDone flag
	/// unchanged.
	/// </summary>
	private enum STATE
	{
		DOING = 1,
		DONE = 2,
	}
	/// <summary>
	/// Stays null until the first saveNewActivityInfo, so getNewActivityByTitleType returns null
	/// before that. The list is rebuilt in place, so callers holding the reference see later
	/// changes.
	/// </summary>
	private List<int> TitleTypeList;
	private int typeCount;
	//获取全部活动数据
	public Dictionary<int, NewActivityConf> getNewActivityConfig()
	{
		return Singleton<DataCenter>.Ins.m_NewActivityData;
	}
	//获取全部活动数据保存操作
	public void setNewActivityInfo(Cmd.ActivityInfo_Response _response)
	{
		// The order matters. Old listeners must be removed while the dictionary still holds their
		// Logic references, because saveNewActivityInfo clears it. New listeners are only set up
		// once HasDone reflects the new state.
		delNewActivityEvent();
		saveNewActivityInfo(_response);
		setNewActivityEvent();
	}
	//更新活动数据
	public void updateNewActivityInfo(Cmd.NewActivityState _state)
	{
		UpdateNewActivity(_state);
	}
	//活动设置
	public void setNewActivityCompletelyById(int _id)
	{
		// The dictionary indexer throws for an unknown id. The flag is only ever raised here,
		// never lowered.
		if (!Singleton<DataCenter>.Ins.m_NewActivityData[_id].HasDone)
		{
			Singleton<DataCenter>.Ins.m_NewActivityData[_id].HasDone = true;
		}
	}
	//获取活动类型
	public List<int> getNewActivityByTitleType()
	{
		return TitleTypeList;
	}

	// 获取type个数
	public int getTypeCount()
	{
		return typeCount;
	}

	//按id获取数据
	public NewActivityConf getConfigById(int _id)
	{
		if (Singleton<DataCenter>.Ins.m_NewActivityData.ContainsKey(_id))
		{
			return Singleton<DataCenter>.Ins.m_NewActivityData[_id];
		}else
		{
			return null;
		}
	}
	//获取指定type的活动数据
	public List<NewActivityConf> getNewActivityByType(int type)
	{
		// Scans every activity and returns a new list each call, in the dictionary's enumeration
		// order.
		List<NewActivityConf> tempActivityList = new List<NewActivityConf>();
		foreach (var config in getNewActivityConfig().Values)
		{
			if (config.TitleType == type)
			{
				tempActivityList.Add(config);
			}
		}
		return tempActivityList;
	}
	//获取指定type的完成活动数据
	public int getNewActivityCompletelyNumsByType(int type)
	{
		return 0;

	}
	//比较是否需要有返回可领
	public bool hasCompletelyNewActivity()
	{
		// Unlike isActivityCompletelyByTitleType, this check ignores the ranking time window.
		foreach (var config in Singleton<DataCenter>.Ins.m_NewActivityData.Values)
		{
			if (config.HasDone && !config.HasGetReward)
			{
				return true;
			}
		}
		return false;
	}

	// 判断活动是否达标
	public bool canBeReward(NewActivityConf config)
	{
		// Every condition is checked, with no early exit. Each one asks whether the player holds
		// FinishValue of the consumable item whose id is Target, with the third argument false. An
		// empty condition list counts as reward-ready.
		bool canRward = true;
		foreach (var condition in config.ConditionList)
		{
			if (!Singleton<GlobalMG>.Ins.m_PlayDataController.GetResourceIsEnoughOrNotAndPopBox(ResourceType.CONSUME_ITEM, condition.FinishValue, false, condition.Target))
			{
				canRward = false;
			}
		}
		return canRward;
	}

	//按活动id判断是否完成
	public bool isActivityCompletely(int _id)
	{
		if (Singleton<DataCenter>.Ins.m_NewActivityData.ContainsKey(_id) &&
		    Singleton<DataCenter>.Ins.m_NewActivityData[_id].HasDone)
		{
			return true;
		}else
		{
			return false;
		}
	}

	//,显示的状态 1、显示奖励内容 2、显示已完成 3、显示未开启
	public string ActivityStateString(int _id, GameObject obj)
	{
		var config = getConfigById(_id);
		// There are three outcomes. Done, not rewarded and inside its window gives an enabled
		// button with text 01. Done and rewarded gives a disabled button with the activity's
		// AfterText. Anything else gives an enabled button with text 02, including an unknown id,
		// an activity not yet done, or one done but outside its window. The obj argument must
		// carry a UIButton.
		if (config != null && config.HasDone && !config.HasGetReward && isInTimeInterval(config))
		{
			obj.GetComponent<UIButton>().isEnabled = true;
			return Localization.instance.Get("prefabs_NewActivity_01");
		}else if (config != null && config.HasDone && config.HasGetReward)
		{
			obj.GetComponent<UIButton>().isEnabled = false;
			return Singleton<DataCenter>.Ins.m_NewActivityData[_id].AfterText;
		}else
		{
			obj.GetComponent<UIButton>().isEnabled = true;
			return Localization.instance.Get("prefabs_NewActivity_02");
		}

	}
	//判断标题下是否还有活动完成
	public bool isActivityCompletelyByTitleType(int _type)
	{
		foreach (var config in getNewActivityByType(_type))
		{
			// True as soon as one activity of this title type is claimable right now.
			if (config.HasDone && !config.HasGetReward && isInTimeInterval(config))
			{
				return true;
			}
		}
		return false;

	}
	//判断标题下是否还有未完成的活动
	public bool isActivityUnCompletelyByTitleType(int _type)
	{
		foreach (var config in getNewActivityByType(_type))
		{
			//未领取的可以转换位置（不管有没有完成）
			if (!config.HasGetReward)
			{
				return true;
			}
		}
		return false;
	}
	//验证在时间段里
	private  bool isInTimeInterval(NewActivityConf config)
	{
		// Only ranking activities are limited to a window. The window is half-open and requires
		// begin > 0 and end > begin. For example, with begin 1000 and end 2000, a current time of
		// 1999 is inside and 2000 is not. The strings are parsed back to int, so a begin or end
		// time outside the int range throws.
		if (config.ShowType == (int)NewActivityType.Rank)
		{
			int beginTime = int.Parse(config.BeginTime);
			int endTime = int.Parse(config.EndTime);
			int currentTime = TimeMG.Instance().getCurrentTime();
			if (beginTime > 0 && endTime > beginTime && currentTime >= beginTime && currentTime < endTime)
			{
				return true;
			}else
			{
				return false;
			}
		}else
		{
			return true;
		}
	}

	// 设置今日累冲的数值
	private void setTodayChargeTokenNums(NewActivityConf _conf)
	{
		// It runs while configs are built, before the state list is applied, so it copies the
		// count carried by the config entry itself.
		if (_conf.EventType == 101)
		{
			Singleton<DataCenter>.Ins.RechargeTokenTodayNums = _conf.ConditionList[0].currentValue;
		}
	}


	#region 用于活动事件相关
	//保存所有活动数据
	private  void saveNewActivityInfo(Cmd.ActivityInfo_Response _response)
	{
		Singleton<DataCenter>.Ins.m_NewActivityData.Clear();
		Singleton<DataCenter>.Ins.m_unRewardNewActivityState.Clear();
		Singleton<DataCenter>.Ins.m_CompleteNewActivity.Clear();
		// The three collections and the title list are rebuilt from scratch, so entries absent
		// from this response disappear.
		if (TitleTypeList == null) { TitleTypeList = new List<int>(); }
		else { TitleTypeList.Clear(); }
		try
		{
			foreach (var i in _response.activity_conf_list)
			{
				NewActivityConf config = new NewActivityConf();
				config.ID = i.tid;
				config.TitleType = i.title_type;
				config.Repeat = i.repeat;
				config.Cycle = i.cycle;
				config.ShowType = i.show_type;
				config.Title = i.title;
				config.BeginTime = i.begin_time.ToString();
				config.EndTime = i.end_time.ToString();
				config.TimeShow = i.time_show;
				config.Message = i.message;
				config.ConditionWord = i.condition_word;
				config.HasGetReward = false;
				// Every activity starts as done. Only an entry in activity_list can turn it back
				// to not done, so activities the server lists no state for get no event listener
				// in setNewActivityEvent.
				config.HasDone = true;

				config.leftRepeatTimes = config.Repeat;
				config.ProgressHide = i.progress_hide;
				if (i.condition_list == null||i.condition_list.Count == 0)
				{
					// A config with no conditions is skipped entirely. It is neither stored nor
					// counted toward a title type.
					continue;
				}
				var first = i.condition_list[0];

				config.EventType = first.type;
				// An empty target reads as 0, as in reSaveNewActivityInfo.
				config.AdditionalID = first.target.Count > 0 ? first.target[0] : 0;
				config.ConditionData = first.finish_value;
				config.ConditionList = new List<NewActivityCondition>();
				foreach (var condition in i.condition_list)
				{
					NewActivityCondition cond = new NewActivityCondition();
					cond.Type = condition.type;
					cond.Target = condition.target.Count > 0 ? condition.target[0] : 0;
					cond.FinishValue = condition.finish_value;
					cond.initValue = condition.init_value;
					cond.currentValue = condition.count;
					config.ConditionList.Add(cond);
				}
				config.JumpUI = i.jump_ui;
				config.BeforeText = i.before_text;
				config.AfterText = i.after_text;
				config.PrizeList = new List<NewActivityPrize>();

				foreach (var reward in i.reward_list)
				{
					NewActivityPrize prize = new NewActivityPrize();
					prize.ItemIdx = reward.item_idx;
					prize.ItemNum = reward.item_num;
					config.PrizeList.Add(prize);
				}
				// With a duplicate tid, the first config is kept.
				if (!Singleton<DataCenter>.Ins.m_NewActivityData.ContainsKey(i.tid))
				{
					Singleton<DataCenter>.Ins.m_NewActivityData.Add(i.tid, config);
				}
				if (!TitleTypeList.Contains(i.title_type))
				{
					TitleTypeList.Add(i.title_type);
				}
				typeCount = TitleTypeList.Count;
				//设置今日已充值点券数
				setTodayChargeTokenNums(config);
			}
			//未领奖名单
			foreach (var i in _response.activity_list)
			{
				NewActivityState state = new NewActivityState();
				state.Tid = i.tid;
				state.State = i.state;
				state.Time = (int)i.time;
				state.HasRepeatCount = i.repeat_count;
				state.ConditionList = new List<NewActivityCondition>();
				foreach (var condition in i.condition_list)
				{
					NewActivityCondition cond = new NewActivityCondition();
					// A state condition carries only the progress count. Type, target, finish
					// value and initial value are copied from the config condition at the same
					// position.
					cond.currentValue = condition.count;
					state.ConditionList.Add(cond);
				}
				//赋值
				int j = 0;
				// A state of an activity not in the config list is skipped. The state must have at
				// least as many conditions as the config; otherwise the exception leaves the rebuild
				// unfinished.
				if (!Singleton<DataCenter>.Ins.m_NewActivityData.ContainsKey(i.tid))
					continue;
				var conditions = Singleton<DataCenter>.Ins.m_NewActivityData[i.tid];
				foreach (var c in conditions.ConditionList)
				{
					var state_cond = state.ConditionList[j++];
					state_cond.Type = c.Type;
					state_cond.Target = c.Target;
					state_cond.FinishValue = c.FinishValue;
					state_cond.initValue = c.initValue;
				}
				// Dictionary.Add throws on a tid listed twice in activity_list. The catch below
				// then ends the rebuild at that point.
				Singleton<DataCenter>.Ins.m_unRewardNewActivityState.Add(i.tid, state);
				//设置完成状态
				if (Singleton<DataCenter>.Ins.m_NewActivityData.ContainsKey(i.tid))
				{
					if (i.state == (int)STATE.DONE)
					{
						Singleton<DataCenter>.Ins.m_NewActivityData[i.tid].HasDone = true;
					}
					else if(i.state == (int)STATE.DOING)
					{
						Singleton<DataCenter>.Ins.m_NewActivityData[i.tid].HasDone = false;
					}
					// For example, Repeat 3 with repeat_count 1 leaves 2 repeats.
					Singleton<DataCenter>.Ins.m_NewActivityData[i.tid].leftRepeatTimes = Singleton<DataCenter>.Ins.m_NewActivityData[i.tid].Repeat - Singleton<DataCenter>.Ins.m_unRewardNewActivityState[i.tid].HasRepeatCount;
				}
			}
			//复制未领取的数据到config中
			foreach (var id in Singleton<DataCenter>.Ins.m_unRewardNewActivityState.Keys)
			{
				if (Singleton<DataCenter>.Ins.m_NewActivityData.ContainsKey(id))
				{
					// The config's conditions are replaced by the state's own objects. From then
					// on the config and m_unRewardNewActivityState share the same condition
					// instances, so progress written later shows in both.
					Singleton<DataCenter>.Ins.m_NewActivityData[id].ConditionList.Clear();
					foreach (var c in Singleton<DataCenter>.Ins.m_unRewardNewActivityState[id].ConditionList)
					{
						Singleton<DataCenter>.Ins.m_NewActivityData[id].ConditionList.Add(c);
					}
				}
			}

			//的奖名单
			foreach (var i in _response.history_activity_list)
			{
				// Ids are recorded even when no config with that id exists.
				Singleton<DataCenter>.Ins.m_CompleteNewActivity.Add(i);
				if (Singleton<DataCenter>.Ins.m_NewActivityData.ContainsKey(i))
				{
					Singleton<DataCenter>.Ins.m_NewActivityData[i].HasGetReward = true;
				}
			}

			// Only title types that still have at least one unrewarded activity are kept, and
			// typeCount follows the filtered count.
			List<int> tempTitleTypeList = new List<int>();
			//需要保证分类还在 
			foreach (int id in TitleTypeList)
			{
				if (isActivityUnCompletelyByTitleType(id))
				{
					tempTitleTypeList.Add(id);
				}
			}
			TitleTypeList.Clear();
			foreach (int id in tempTitleTypeList)
			{
				TitleTypeList.Add(id);
			}
			typeCount = TitleTypeList.Count;
		}catch (Exception e)
		{
			// The exception is only logged. Data built up to that point stays in place, and
			// setNewActivityEvent still runs on it.
			DebugEx.Info("error :" + e);
		}

	}
	//更新数据
	private void UpdateNewActivity(Cmd.NewActivityState state)
	{
		if (!Singleton<DataCenter>.Ins.m_NewActivityData.ContainsKey(state.tid))
			return;
		if (state.state == (int)STATE.DONE)
		{
			Singleton<DataCenter>.Ins.m_NewActivityData[state.tid].HasDone = true;
		}
		else if (state.state == (int)STATE.DOING)
		{
			Singleton<DataCenter>.Ins.m_NewActivityData[state.tid].HasDone = false;
		}
		int i = 0;
		foreach (var c in state.condition_list)
		{

			// Counts are written by position. A state with more counts than the activity has
			// conditions throws here, before the UI event is posted.
			Singleton<DataCenter>.Ins.m_NewActivityData[state.tid].ConditionList[i++].currentValue = c.count;
		}
		//更新提示UI
		EventMG.SysEvent.PostEvent(SysEventType.QuestSys_UpdateData,state.tid);
	}

	//更新数据
	private void UpdateNewActivity(object _data)
	{
		// The data must be a pair of boxed ints, activity id then count. Only the first
		// condition's progress is updated, and an unknown id throws.
		int id = (int)EventData.First(_data);
		int count = (int)EventData.Second(_data);
		Singleton<DataCenter>.Ins.m_NewActivityData[id].ConditionList[0].currentValue = count;
		//更新提示UI
		EventMG.SysEvent.PostEvent(SysEventType.QuestSys_UpdateData,id);
	}
	//活动建完成时，设置
	private void ArchieveNewActivity(object _data)
	{
		DebugEx.Info("archieve");
		// The data is the boxed activity id. This path marks the activity done but posts no UI
		// event and leaves its event logic registered.
		int id = (int)_data;
		setNewActivityCompletelyById(id);
	}
	//重置活动事件的数据
	private void clearActivityEventData()
	{
		// Reset on every rebuild, before the old listeners are removed.
		Singleton<DataCenter>.Ins.currentAddedHeroNums = 0;
	}

	//清除旧事件的事件监听
	private void delNewActivityEvent()
	{
		clearActivityEventData();

		if (Singleton<DataCenter>.Ins.m_NewActivityData.Count == 0)
			return;

		foreach (var value in Singleton<DataCenter>.Ins.m_NewActivityData.Values)
		{
			if (value.Logic != null)
			{
				Singleton<GameEventMG>.Ins.DelEvent(value.Logic);
			}
		}
	}
	//设置活动事件的数据
	private  void setNewActivityEvent()
	{
		// Done activities get no listener. An activity whose type yields no logic is simply not
		// tracked.
		foreach (var value in Singleton<DataCenter>.Ins.m_NewActivityData.Values)
		{
			if (value.HasDone)
			{
				continue;
			}
			if (value.EventType == 104)
			{
				DebugEx.Info("test");
			}
			var logic = Singleton<GameEventMG>.Ins.GetEventLogicByType(value.EventType, value.AdditionalID, value.ConditionData);

			if (logic == null)
				continue;
			// The logic starts from the first condition's current progress, so an activity that is
			// not done must still hold at least one condition after the state overlay. The logic
			// is kept on the config so delNewActivityEvent can remove it on the next rebuild.
			logic.Accept(value.ConditionList[0].currentValue, value.ID, UpdateNewActivity, ArchieveNewActivity, true);
			value.Logic = logic;
		}
	}

	//保留未领数据名单
	private void reSaveNewActivityInfo(Cmd.ActivityInfo_Response _response)
	{
		//配置文件（单个）
		foreach (var i in _response.activity_conf_list)
		{
			//如果存在 更新活动的ID,Title,OpenTime,EndTime,TimeShow,Message,ConditionWord
			if (Singleton<DataCenter>.Ins.m_NewActivityData.ContainsKey(i.tid))
			{
				NewActivityConf config = Singleton<DataCenter>.Ins.m_NewActivityData[i.tid];
				config.ID = i.tid;
				config.TitleType = i.title_type;
				config.Repeat = i.repeat;
				config.Cycle = i.cycle;
				config.ShowType = i.show_type;
				config.Title = i.title;
				config.BeginTime = i.begin_time.ToString();
				config.EndTime = i.end_time.ToString();
				config.TimeShow = i.time_show;
				config.Message = i.message;
				config.ConditionWord = i.condition_word;
			}
			else
			{
				NewActivityConf config = new NewActivityConf();
				config.ID = i.tid;
				config.TitleType = i.title_type;
				config.Repeat = i.repeat;
				config.Cycle = i.cycle;
				config.ShowType = i.show_type;
				config.Title = i.title;
				config.BeginTime = i.begin_time.ToString();
				config.EndTime = i.end_time.ToString();
				config.TimeShow = i.time_show;
				config.Message = i.message;
				config.ConditionWord = i.condition_word;
				config.HasGetReward = false;
				config.HasDone = true;
				Singleton<DataCenter>.Ins.m_NewActivityData.Add(i.tid, config);
			}
		}

		//任务状态
		foreach (var i in _response.activity_list)
		{
			NewActivityState state = new NewActivityState();
			state.Tid = i.tid;
			state.State = i.state;
			state.Time = (int)i.time;
			state.ConditionList = new List<NewActivityCondition>();
			foreach (var condition in i.condition_list)
			{
				NewActivityCondition cond = new NewActivityCondition();
				cond.Type = condition.type;
				cond.Target = condition.target.Count > 0 ? condition.target[0] : 0;
				cond.FinishValue = condition.finish_value;
				cond.initValue = condition.init_value;
				cond.currentValue = condition.count;
				state.ConditionList.Add(cond);
			}
			// The indexer replaces any earlier state for the same tid. Every listed activity is
			// marked not done, whatever its state value.
			Singleton<DataCenter>.Ins.m_unRewardNewActivityState[i.tid] = state;
			if (Singleton<DataCenter>.Ins.m_NewActivityData.ContainsKey(i.tid))
			{
				Singleton<DataCenter>.Ins.m_NewActivityData[i.tid].HasDone = false;
			}
		}
	}
	#endregion
}
