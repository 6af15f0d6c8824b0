using UnityEngine;

/// <summary>
/// The game's event centres by kind; its component delivers, each frame, the events posted for the
/// update.
/// </summary>
public class EventMG : MonoBehaviour
{
    public static EventCenterWithFunc<SysEventType> SysEvent = new EventCenterWithFunc<SysEventType>();
    public static EventCenterWithFunc<GameEventType> GameEvent = new EventCenterWithFunc<GameEventType>();
    public static EventCenterWithFunc<Net.NetProtocol> ProtocolEvent = new EventCenterWithFunc<Net.NetProtocol>();
    public static EventCenterWithFunc<NetEventType> NetEvent = new EventCenterWithFunc<NetEventType>();

    void Update()
    {
        SysEvent.Update();
        GameEvent.Update();
        ProtocolEvent.Update();
        NetEvent.Update();
    }
}
