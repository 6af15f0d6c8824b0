/*
 * Decides when quests and mercenary systems unlock. An entry whose configured unlock event ID is 0
 * calls back at once. Any other entry gets its event logic from GameEventMG and has it accept the
 * callback with the entry's ID.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 解锁系统,相当于入口的敲门器
/// </summary>
public class UnLockMG : Singleton<UnLockMG> 
{
	public UnLockMG()
	{
	}
	public void CheckQuestUnLock(int _QuestID,CallbackDelegate _AchieveQuestUnLock)
	{
		QuestConfig quest = Singleton<ConfigMG>.Ins.m_QuestTable.GetConfigByKey(_QuestID);
		if (quest.UnlockGameEventID == 0)//无解锁条件，直接解锁
		{
			_AchieveQuestUnLock(_QuestID);
			return;
		}
		EventLogic _Logic =  Singleton<GameEventMG>.Ins.GetEventLogic(quest.UnlockGameEventID);
		_Logic.Accept(0,_QuestID,null,_AchieveQuestUnLock,true);
	}
	/// <summary>
	/// Same flow as CheckQuestUnLock, but reads the mercenary table's GameEventID.
	/// </summary>
	public void CheckSystemUnLock(int _MercenaryId ,CallbackDelegate _AchieveUnLock)
	{
		MercenaryConfig ms = Singleton<ConfigMG>.Ins.m_MercenaryTable.GetConfigByKey(_MercenaryId);
		if (ms.GameEventID == 0)//无解锁条件，直接解锁
		{
			_AchieveUnLock(_MercenaryId);
			return;
		}
		EventLogic _Logic =  Singleton<GameEventMG>.Ins.GetEventLogic(ms.GameEventID);
		_Logic.Accept(0,_MercenaryId,null,_AchieveUnLock,true);
	}

	/// <summary>
	/// Accepts one logic per distinct unlock event, for the first quest that has it; later quests
	/// sharing that event are filtered out.
	/// </summary>
	public void CheckQuestUnLockList(List<int> _QuestIdList, CallbackDelegate _AchieveQuestUnLock) {
		// Local to this call, so an event shared with quests from an earlier call is accepted
		// again.
		Dictionary<int, EventLogic> _sameGameEventLogic = new Dictionary<int, EventLogic>();
		foreach (int qid in _QuestIdList) {
			QuestConfig quest = Singleton<ConfigMG>.Ins.m_QuestTable.GetConfigByKey(qid);
			// Quests with no unlock event are not deduplicated; each one calls back on its own.
			if (quest.UnlockGameEventID == 0) {//无解锁条件，直接解锁
				_AchieveQuestUnLock(qid);
				continue;
			}
			//直接过滤掉谁重复调用
			if (!_sameGameEventLogic.ContainsKey(quest.UnlockGameEventID)) {
				EventLogic _Logic = Singleton<GameEventMG>.Ins.GetEventLogic(quest.UnlockGameEventID);
				_sameGameEventLogic.Add(quest.UnlockGameEventID, _Logic);
				_Logic.Accept(0,qid,null,_AchieveQuestUnLock,true);
			}
		}
	}
}
