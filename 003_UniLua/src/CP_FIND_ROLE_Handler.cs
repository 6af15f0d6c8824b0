/// <summary>
/// The reply to a search by name: the roles found.
/// </summary>
public class CP_FIND_ROLE_Handler : IBaseMsgHandler
{
    public void HandleMsg(ushort _usErrorcode, byte[] _MsgBuffer, byte[] _MsgSend = null)
    {
        if (_usErrorcode != 0)
        {
            DebugEx.Error("Searching the role failed, error " + _usErrorcode);
            return;
        }
        Cmd.SimpleRole_List roles = ProtoBuf.SerializerFunc.Deserialize<Cmd.SimpleRole_List>(_MsgBuffer);
        Singleton<NotificationMG>.Ins.Broadcast<Cmd.SimpleRole_List>(AllEvent.Friend_Recieve_New_Friend, roles);
    }
}
