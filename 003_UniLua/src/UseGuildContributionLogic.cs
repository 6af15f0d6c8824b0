/*
 * Starts progress from the guild info's consumecb and updates through UpdateWithInitAchieveFunc.
 */
using UnityEngine;
public class UseGuildContributionLogic:EventLogic
{
	protected override void Init ()
	{
		m_Achieve = Singleton<DataCenter>.Ins.m_GuildData.myGuildInfo.consumecb;
	}
	public override void Update (object _Data)
	{
		UpdateWithInitAchieveFunc();
	}
}
