/// <summary>
/// The reply to the recommendation request: the roles recommended.
/// </summary>
public class CP_SEEK_ROLE_Handler : IBaseMsgHandler
{
    /// <summary>
    /// On a nonzero error code the reply is only logged, and listeners of
    /// Friend_Recieve_Recommend_Friend are not called.
    /// </summary>
    public void HandleMsg(ushort _usErrorcode, byte[] _MsgBuffer, byte[] _MsgSend = null)
    {
        if (_usErrorcode != 0)
        {
            DebugEx.Error("Recommending roles failed, error " + _usErrorcode);
            return;
        }
        // The list is not stored in DataCenter; the broadcast below is the only way it reaches
        // other code.
        Cmd.SimpleRole_List roles = ProtoBuf.SerializerFunc.Deserialize<Cmd.SimpleRole_List>(_MsgBuffer);
        Singleton<NotificationMG>.Ins.Broadcast<Cmd.SimpleRole_List>(AllEvent.Friend_Recieve_Recommend_Friend, roles);
    }
}
