/// <summary>
/// Counts the hero upgrades, one an event, as the base EventLogic does.
/// </summary>
public class UpGradeHeroTimesLogic : EventLogic
{
}
