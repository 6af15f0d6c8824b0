/*
 * Counts worn equipment of the condition's quality. Init takes the count from the item list, and
 * each update for a matching item adds one.
 */
using UnityEngine;
using System.Collections.Generic;
public class WearAppointedQualityEquipLogic:EventLogic
{
	protected override void Init()
	{

		List<ItemData> _qualityEquip = Singleton<GlobalMG>.Ins.m_PlayDataController.GetItemListByLv(ItemDataMemberType.Quality,ItenMainType.Equipment,_Condition.AdditionalID,2);
		m_Achieve = _qualityEquip.Count; 
	}
	public override void Update (object _Data)
	{
		int _ItemID = (int)_Data;
		ItemData item = Singleton<GlobalMG>.Ins.m_PlayDataController.GetItemDataById(_ItemID);
		// For example, an item of _type 6 is ignored even at the right quality.
		if (item._quality != _Condition.AdditionalID)
			return;
		if (item._type >5)//只有6个装备位
			return ;

		UpdateWithAchieveAddOneFunc();
	}
}
