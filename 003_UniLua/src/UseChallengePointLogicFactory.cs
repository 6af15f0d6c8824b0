/*
 * Create returns a new UseChallengePointLogic instance on every call.
 */
using UnityEngine;
public class UseChallengePointLogicFactory:EventLogicFactory
{
	public override EventLogic Create()
	{
		return new UseChallengePointLogic();
	}
}
