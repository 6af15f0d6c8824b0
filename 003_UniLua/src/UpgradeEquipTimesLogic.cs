/*
 * Declares an event logic that overrides nothing, so EventLogic's base behaviour applies
 * unchanged.
 */
using UnityEngine;
public class UpgradeEquipTimesLogic:EventLogic
{

}
