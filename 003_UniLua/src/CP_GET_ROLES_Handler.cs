/// <summary>
/// The reply to a request for other players' roles (the challenged player's): handed to the friend
/// challenge as error, reply and request.
/// </summary>
public class CP_GET_ROLES_Handler : IBaseMsgHandler
{
    public void HandleMsg(ushort _usErrorcode, byte[] _MsgBuffer, byte[] _MsgSend = null)
    {
        Singleton<NotificationMG>.Ins.Broadcast<object>(AllEvent.Friend_Get_Challange_Team, new EventData(_usErrorcode, _MsgBuffer, _MsgSend));
    }
}
