/// <summary>
/// The reply to the activity load: the activities, their states and the claimed ones, which
/// NewActivityMG builds the activities from.
/// </summary>
public class CP_LOAD_NEW_ACTIVITY_Handler : IBaseMsgHandler
{
    public void HandleMsg(ushort _usErrorcode, byte[] _MsgBuffer, byte[] _MsgSend = null)
    {
        if (_usErrorcode != 0)
        {
            DebugEx.Error("Loading the activities failed, error " + _usErrorcode);
            return;
        }
        Cmd.ActivityInfo_Response response = ProtoBuf.SerializerFunc.Deserialize<Cmd.ActivityInfo_Response>(_MsgBuffer);
        Singleton<NewActivityMG>.Ins.setNewActivityInfo(response);
    }
}
