/*
 * On each PassAppointedLevel event, adds the event's second value to progress, reports the total,
 * then checks completion.
 */
using UnityEngine;
public class WonLevelStarLogic:EventLogic
{
	protected override void InterestingEvent ()
	{
		_InterestingEvent = GameEventType.PassAppointedLevel;
	}
	public override void Update (object _Data)
	{
		int newScore = (int)EventData.Second(_Data);
		m_Achieve+=newScore;		
		m_UpdateCallback(new EventData(m_CallbackData,m_Achieve));
		Achieve();
	}
}
