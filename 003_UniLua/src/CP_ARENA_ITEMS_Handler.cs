/// <summary>
/// The reply to a request for heroes' items (the challenged player's heroes' equipment): handed to
/// the friend challenge as error, reply and request.
/// </summary>
public class CP_ARENA_ITEMS_Handler : IBaseMsgHandler
{
    public void HandleMsg(ushort _usErrorcode, byte[] _MsgBuffer, byte[] _MsgSend = null)
    {
        Singleton<NotificationMG>.Ins.Broadcast<object>(AllEvent.Friend_Challange_Prepare, new EventData(_usErrorcode, _MsgBuffer, _MsgSend));
    }
}
