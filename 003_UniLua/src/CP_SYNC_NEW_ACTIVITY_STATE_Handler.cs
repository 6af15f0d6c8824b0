/// <summary>
/// The server's message that an activity's state changed: NewActivityMG updates the activity.
/// </summary>
public class CP_SYNC_NEW_ACTIVITY_STATE_Handler : IBaseMsgHandler
{
    public void HandleMsg(ushort _usErrorcode, byte[] _MsgBuffer, byte[] _MsgSend = null)
    {
        if (_usErrorcode != 0)
        {
            DebugEx.Error("Activity state error " + _usErrorcode);
            return;
        }
        Cmd.NewActivityState state = ProtoBuf.SerializerFunc.Deserialize<Cmd.NewActivityState>(_MsgBuffer);
        Singleton<NewActivityMG>.Ins.updateNewActivityInfo(state);
    }
}
