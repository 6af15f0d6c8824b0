/// <summary>
/// The reply to the invite info request: the players I invited, the invite rewards received and my
/// inviter.
/// </summary>
public class CP_LOAD_INVITE_INFO_Handler : IBaseMsgHandler
{
    public void HandleMsg(ushort _usErrorcode, byte[] _MsgBuffer, byte[] _MsgSend = null)
    {
        if (_usErrorcode != 0)
        {
            DebugEx.Error("Loading the invite info failed, error " + _usErrorcode);
            return;
        }
        Cmd.RoleInviteInfo info = ProtoBuf.SerializerFunc.Deserialize<Cmd.RoleInviteInfo>(_MsgBuffer);
        Singleton<DataCenter>.Ins.m_FriendData.saveMyInviteInfo(info);
    }
}
