/*
 * Counts uses of one configured item. Each UseAppointItem event whose item matches the condition's
 * AdditionalID adds its used count to progress, reports it, then checks completion.
 */
using UnityEngine;
public class UseAppointItemLogic:EventLogic
{
	protected override void InterestingEvent()
	{

		_InterestingEvent = GameEventType.UseAppointItem;

	}
	public override void Update(object _Data)
	{
		int id = (int)EventData.First(_Data);
		ItemData CostItem = Singleton<GlobalMG>.Ins.m_PlayDataController.GetItemDataById(id);
		if (CostItem ==null || CostItem._ConfigId != _Condition.AdditionalID)
			return;
		int num = (int)EventData.Second(_Data);
		m_Achieve+=num;
		m_UpdateCallback(new EventData(m_CallbackData,m_Achieve));
		Achieve();
	}
}
