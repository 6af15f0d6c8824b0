/// <summary>
/// Up to three values handed with an event or a platform callback.
/// </summary>
public class EventData
{
    public object m_FirstObject;
    public object m_SecondObject;
    public object m_ThirdObject;

    public EventData(object first, object second = null, object third = null)
    {
        m_FirstObject = first;
        m_SecondObject = second;
        m_ThirdObject = third;
    }

    /// <summary>The first value of an EventData handed as an object.</summary>
    public static object First(object eventData)
    {
        return ((EventData)eventData).m_FirstObject;
    }

    /// <summary>The second value of an EventData handed as an object.</summary>
    public static object Second(object eventData)
    {
        return ((EventData)eventData).m_SecondObject;
    }
}
