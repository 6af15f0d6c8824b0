/// <summary>
/// The logic that counts one activity condition.
/// </summary>
public class EventLogic
{
}
