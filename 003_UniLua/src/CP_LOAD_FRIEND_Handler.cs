/// <summary>
/// The reply to the friend list request: the friends, the praises and the praise rewards.
/// </summary>
public class CP_LOAD_FRIEND_Handler : IBaseMsgHandler
{
    public void HandleMsg(ushort _usErrorcode, byte[] _MsgBuffer, byte[] _MsgSend = null)
    {
        if (_usErrorcode != 0)
        {
            DebugEx.Error("Loading the friends failed, error " + _usErrorcode);
            return;
        }
        Cmd.RoleFriendInfo info = ProtoBuf.SerializerFunc.Deserialize<Cmd.RoleFriendInfo>(_MsgBuffer);
        Singleton<NotificationMG>.Ins.Broadcast<Cmd.RoleFriendInfo>(AllEvent.Friend_Recieve_Friend_List, info);
    }
}
