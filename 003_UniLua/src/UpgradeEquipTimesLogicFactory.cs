/*
 * Create returns a new UpgradeEquipTimesLogic instance on every call.
 */
using UnityEngine;
public class UpgradeEquipTimesLogicFactory:EventLogicFactory
{
	public override EventLogic Create()
	{
		return new UpgradeEquipTimesLogic();
	}
}
