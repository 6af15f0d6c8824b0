/// <summary>
/// The reply to claiming a praise reward: the reward is the one of the request.
/// </summary>
public class CP_RECV_PRAISE_REWARD_Handler : IBaseMsgHandler
{
    public void HandleMsg(ushort _usErrorcode, byte[] _MsgBuffer, byte[] _MsgSend = null)
    {
        if (_usErrorcode != 0)
        {
            DebugEx.Error("Claiming the praise reward failed, error " + _usErrorcode);
            return;
        }
        Cmd.RecvPraiseReward_Request request = ProtoBuf.SerializerFunc.Deserialize<Cmd.RecvPraiseReward_Request>(_MsgSend);
        Singleton<NotificationMG>.Ins.Broadcast<int>(AllEvent.Friend_Get_Praised_Reward_Success, request.reward_idx);
    }
}
