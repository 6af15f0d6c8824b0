/// <summary>
/// One row of the "EventBase" table as a talk: its id, and the shown event's parameters read (the
/// packed text colour and the text key).
/// </summary>
public class EventTalkConfig : EventBaseConfig
{
    public int ID;

    public EventTalkConfig()
    {
    }
}
