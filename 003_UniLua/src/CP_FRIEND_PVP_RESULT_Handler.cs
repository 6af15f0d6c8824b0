/// <summary>
/// The reply to a friend duel's result: the duel's awards are kept, the challenge's cool-down
/// starts again, and the level's logics learn that the result is in.
/// </summary>
public class CP_FRIEND_PVP_RESULT_Handler : IBaseMsgHandler
{
    public void HandleMsg(ushort _usErrorcode, byte[] _MsgBuffer, byte[] _MsgSend = null)
    {
        if (_usErrorcode != 0)
        {
            DebugEx.Error("The friend duel's result failed, error " + _usErrorcode);
            return;
        }
        Singleton<FriendMG>.Ins._FriendChallangeAwardItems = ProtoBuf.SerializerFunc.Deserialize<Cmd.ItemList_Response>(_MsgBuffer);
        Singleton<DataCenter>.Ins.m_FriendData.m_ChallangeCD = Singleton<ConfigMG>.Ins.m_Setting1Table.GetConfigByKey("FriendFightCD").Value;
        Singleton<DataCenter>.Ins.m_FriendData.startFriendChallangeCD();
        ClientLogic.Ins.SendEventToLogic(CombatEvent.Network_Received_Level_result, 0);
    }
}
