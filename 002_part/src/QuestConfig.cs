/// <summary>
/// One row of the "Quest" table; the fields are filled by QuestTable in column order.
/// </summary>
public class QuestConfig
{
    public int ID;
    public int UnlockGameEventID;

    public QuestConfig()
    {
    }
}
