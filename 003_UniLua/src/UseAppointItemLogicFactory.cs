/*
 * Create returns a new UseAppointItemLogic instance on every call.
 */
using UnityEngine;
public class UseAppointItemLogicFactory:EventLogicFactory
{
	public override EventLogic Create()
	{
		return new UseAppointItemLogic();
	}
}
