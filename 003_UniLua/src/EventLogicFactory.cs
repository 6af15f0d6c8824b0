/// <summary>
/// Makes the event logic of one kind of condition; GameEventMG keeps one a condition type.
/// </summary>
public abstract class EventLogicFactory
{
    public abstract EventLogic Create();
}
