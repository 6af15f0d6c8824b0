/// <summary>
/// A shown event's parameters, as EventBaseConfigEx reads them: a packed text colour, a life time
/// and a head image scale in thousandths, and a text key.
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
