/// <summary>
/// The reply to claiming an invite reward: the reward is the one of the request.
/// </summary>
public class CP_GET_INVITE_REWARD_Handler : IBaseMsgHandler
{
    public void HandleMsg(ushort _usErrorcode, byte[] _MsgBuffer, byte[] _MsgSend = null)
    {
        if (_usErrorcode != 0)
        {
            DebugEx.Error("Claiming the invite reward failed, error " + _usErrorcode);
            return;
        }
        Cmd.GetInviteReward request = ProtoBuf.SerializerFunc.Deserialize<Cmd.GetInviteReward>(_MsgSend);
        Singleton<DataCenter>.Ins.m_FriendData.addHasInviteRewardList(request.tid);
    }
}
