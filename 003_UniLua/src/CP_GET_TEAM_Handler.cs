/// <summary>
/// The reply to a team request (the friend challenge's first step, my team): handed to the
/// challenge as error, reply and request.
/// </summary>
public class CP_GET_TEAM_Handler : IBaseMsgHandler
{
    public void HandleMsg(ushort _usErrorcode, byte[] _MsgBuffer, byte[] _MsgSend = null)
    {
        Singleton<NotificationMG>.Ins.Broadcast<object>(AllEvent.Friend_Get_Challange_Team, new EventData(_usErrorcode, _MsgBuffer, _MsgSend));
    }
}
