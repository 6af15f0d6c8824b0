/*
 * Create returns a new WearAppointedQualityEquipLogic instance on every call.
 */
using UnityEngine;
public class WearAppointedQualityEquipLogicFactory:EventLogicFactory
{
	public override EventLogic Create()
	{
		return new WearAppointedQualityEquipLogic();
	}
}
