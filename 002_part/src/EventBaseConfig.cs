/// <summary>
/// One row of the "EventBase" table: a shown event's parameters, which EventBaseConfigEx reads
/// (a packed text colour, a life time and a head image scale in thousandths, a text key).
/// </summary>
public class EventBaseConfig
{
    public int iParameter1;
    public int iParameter2;
    public int iParameter3;
    public string strParameter1;

    public EventBaseConfig()
    {
    }
}
