/// <summary>
/// The reply to collecting a friend's energy: the friend and the time of the last collection,
/// which a refused collection brings too.
/// </summary>
public class CP_GET_FRIENDSENERGY_Handler : IBaseMsgHandler
{
    public void HandleMsg(ushort _usErrorcode, byte[] _MsgBuffer, byte[] _MsgSend = null)
    {
        Cmd.FriendEnergy_Response response = ProtoBuf.SerializerFunc.Deserialize<Cmd.FriendEnergy_Response>(_MsgBuffer);
        Singleton<NotificationMG>.Ins.Broadcast<bool, Cmd.FriendEnergy_Response>(AllEvent.Friend_Recieve_Get_Friend_Energy_Success, _usErrorcode == 0, response);
    }
}
