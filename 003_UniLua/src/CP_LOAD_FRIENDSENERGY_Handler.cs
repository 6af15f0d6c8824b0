/// <summary>
/// The reply to the energy state request: the energy collected today and whether its prize is taken.
/// </summary>
public class CP_LOAD_FRIENDSENERGY_Handler : IBaseMsgHandler
{
    public void HandleMsg(ushort _usErrorcode, byte[] _MsgBuffer, byte[] _MsgSend = null)
    {
        if (_usErrorcode != 0)
        {
            DebugEx.Error("Loading the friends' energy failed, error " + _usErrorcode);
            return;
        }
        Cmd.FriendEnergyData data = ProtoBuf.SerializerFunc.Deserialize<Cmd.FriendEnergyData>(_MsgBuffer);
        Singleton<NotificationMG>.Ins.Broadcast<Cmd.FriendEnergyData>(AllEvent.Friend_Recieve_Friend_Get_Energy_data, data);
    }
}
