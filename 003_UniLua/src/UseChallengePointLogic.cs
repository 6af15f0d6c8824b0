/*
 * Tracks challenge points spent, starting from a value stored in player data. Init seeds that
 * stored value from m_Achieve when it holds -10000, then loads m_Achieve from it.
 */
using UnityEngine;
public class UseChallengePointLogic:EventLogic
{
	protected override void InterestingEvent()
	{
		_InterestingEvent = GameEventType.UseChallengePoint;
	}
	protected override void Init ()
	{
		if (Singleton<DataCenter>.Ins.m_PlayerData.ConmuseArcadePoint==-10000)
		{	
			Singleton<DataCenter>.Ins.m_PlayerData.ConmuseArcadePoint = m_Achieve;
			
		}
		m_Achieve = Singleton<DataCenter>.Ins.m_PlayerData.ConmuseArcadePoint;
	}
	public override void Update (object _Data)
	{
		UpdateWithInitAchieveFunc();
	}
}
