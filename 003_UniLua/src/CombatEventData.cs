/// <summary>
/// The values of a message pop-up: the message id, the text (or power value), the float flag and
/// the only-text flag.
/// </summary>
public class CombatEventData : EventData
{
    public object m_ForthObject;

    public CombatEventData(object first, object second = null, object third = null, object forth = null) : base(first, second, third)
    {
        m_ForthObject = forth;
    }
}
