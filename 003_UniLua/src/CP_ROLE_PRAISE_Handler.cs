/// <summary>
/// The reply to praising a friend: the friend is the one of the request.
/// </summary>
public class CP_ROLE_PRAISE_Handler : IBaseMsgHandler
{
    public void HandleMsg(ushort _usErrorcode, byte[] _MsgBuffer, byte[] _MsgSend = null)
    {
        if (_usErrorcode != 0)
        {
            DebugEx.Error("Praising the friend failed, error " + _usErrorcode);
            return;
        }
        Cmd.Praise_Request request = ProtoBuf.SerializerFunc.Deserialize<Cmd.Praise_Request>(_MsgSend);
        Singleton<NotificationMG>.Ins.Broadcast<int>(AllEvent.Friend_Praise_Success, request.uid);
    }
}
