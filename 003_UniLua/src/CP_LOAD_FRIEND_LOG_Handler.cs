/// <summary>
/// The reply to the friend log request: the log, or none when the request failed.
/// </summary>
public class CP_LOAD_FRIEND_LOG_Handler : IBaseMsgHandler
{
    public void HandleMsg(ushort _usErrorcode, byte[] _MsgBuffer, byte[] _MsgSend = null)
    {
        Cmd.FriendLog_List log = null;
        if (_usErrorcode != 0)
            DebugEx.Error("Loading the friend log failed, error " + _usErrorcode);
        else
            log = ProtoBuf.SerializerFunc.Deserialize<Cmd.FriendLog_List>(_MsgBuffer);
        Singleton<NotificationMG>.Ins.Broadcast<Cmd.FriendLog_List>(AllEvent.Friend_Load_Log_Success, log);
    }
}
