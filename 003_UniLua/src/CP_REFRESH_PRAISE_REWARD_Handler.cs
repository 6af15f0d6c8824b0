/// <summary>
/// The reply to refreshing the praise rewards: the new rewards of the tiers.
/// </summary>
public class CP_REFRESH_PRAISE_REWARD_Handler : IBaseMsgHandler
{
    public void HandleMsg(ushort _usErrorcode, byte[] _MsgBuffer, byte[] _MsgSend = null)
    {
        if (_usErrorcode != 0)
        {
            DebugEx.Error("Refreshing the praise rewards failed, error " + _usErrorcode);
            return;
        }
        Cmd.FriendPraiseDropList drops = ProtoBuf.SerializerFunc.Deserialize<Cmd.FriendPraiseDropList>(_MsgBuffer);
        Singleton<DataCenter>.Ins.m_FriendData.m_PraisedRewardList = drops.list;
        Singleton<NotificationMG>.Ins.Broadcast<System.Collections.Generic.List<Cmd.FriendPraiseDropInfo>>(AllEvent.Friend_Refresh_Praised_Reward_Success, drops.list);
    }
}
