/*
 * Create returns a new UpGradeHeroTimesLogic instance on every call.
 */
using UnityEngine;
public class UpGradeHeroTimesLogicFactory:EventLogicFactory
{
	public override EventLogic Create()
	{
		return new UpGradeHeroTimesLogic();
	}
}
