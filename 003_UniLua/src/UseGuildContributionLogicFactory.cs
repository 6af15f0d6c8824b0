/*
 * Create returns a new UseGuildContributionLogic instance on every call.
 */
using UnityEngine;
public class UseGuildContributionLogicFactory:EventLogicFactory
{
	public override EventLogic Create()
	{
		return new UseGuildContributionLogic();
	}
}
