/*
 * Create returns a new WonLevelStarLogic instance on every call.
 */
using UnityEngine;
public class WonLevelStarLogicFactory:EventLogicFactory
{
	public override EventLogic Create()
	{
		return new WonLevelStarLogic();
	}
}
