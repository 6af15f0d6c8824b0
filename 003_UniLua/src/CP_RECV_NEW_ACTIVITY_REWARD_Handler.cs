/// <summary>
/// The reply to claiming an activity's reward: the spinner goes, and on success the activity
/// panel hears which activity (the one of the request) was claimed.
/// </summary>
public class CP_RECV_NEW_ACTIVITY_REWARD_Handler : IBaseMsgHandler
{
    public void HandleMsg(ushort _usErrorcode, byte[] _MsgBuffer, byte[] _MsgSend = null)
    {
        MoreMessageSpin.Ins.Hide();
        if (_usErrorcode != 0)
        {
            DebugEx.Error("Claiming the activity reward failed, error " + _usErrorcode);
            return;
        }
        int activityId = ProtoBuf.SerializerFunc.Deserialize<int>(_MsgSend);
        Singleton<NotificationMG>.Ins.Broadcast<int>(AllEvent.Get_New_Activity_Award_Success, activityId);
    }
}
