/*
 * Data records for activities. NewActivityConf describes one activity with its conditions, prizes
 * and completion flags. NewActivityState holds a progress record with its state, time, repeat
 * count and conditions.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


public class NewActivityConf : System.IComparable {
	public int ID;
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
	public int EventType;
	public int AdditionalID;
	public int ConditionData;
	public List<NewActivityCondition> ConditionList; // 这里显示的任务条件
	public int GameEventId;
	public bool IsComplete;
	public int JumpUI;

	public string BeforeText;
	public string AfterText;

	public List<NewActivityPrize> PrizeList;
	public bool HasGetReward;
	public bool HasDone;
	public int leftRepeatTimes;
	public EventLogic Logic;
	public int ProgressHide;
	
	/// <summary>
	/// Done entries come before those not done; entries of the same state are equal.
	/// </summary>
	public int CompareTo(object obj) //实现该方法 为了实现list根据对象的属性进行排序
	{
		try
		{
			// Done maps to 0 and not done to 1: if this entry is done and the other is not, the
			// result is 0 - 1 = -1, and the reverse gives 1. A null or other-typed argument ends
			// in an Exception.
			return (HasDone ? 0 : 1) - (((NewActivityConf)obj).HasDone ? 0 : 1);
		}
		catch (Exception ex)
		{
			throw new Exception(ex.Message);
		}
	}
}

public class NewActivityState {
	public int Tid;
	public int State;
	public int Time;
	public int HasRepeatCount;
	public List<NewActivityCondition> ConditionList;
	
	private enum STATE {
		DOING = 1,		// 进行中
		DONE = 2		// 已完成
	}
}
