/// <summary>
/// The reply to adding a friend.
/// </summary>
public class CP_ADD_FRIEND_Handler : IBaseMsgHandler
{
    /// <summary>
    /// A nonzero error code is only logged, so Friend_Add_Success is broadcast only for a
    /// successful add.
    /// </summary>
    public void HandleMsg(ushort _usErrorcode, byte[] _MsgBuffer, byte[] _MsgSend = null)
    {
        if (_usErrorcode != 0)
        {
            DebugEx.Error("Adding the friend failed, error " + _usErrorcode);
            return;
        }
        Singleton<NotificationMG>.Ins.Broadcast(AllEvent.Friend_Add_Success);
    }
}
