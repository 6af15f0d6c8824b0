/// <summary>
/// The reply to deleting a friend.
/// </summary>
public class CP_DEL_FRIEND_Handler : IBaseMsgHandler
{
    /// <summary>
    /// A nonzero error code is only logged, so Friend_Del_Success is broadcast only for a
    /// successful delete.
    /// </summary>
    public void HandleMsg(ushort _usErrorcode, byte[] _MsgBuffer, byte[] _MsgSend = null)
    {
        if (_usErrorcode != 0)
        {
            DebugEx.Error("Deleting the friend failed, error " + _usErrorcode);
            return;
        }
        Singleton<NotificationMG>.Ins.Broadcast(AllEvent.Friend_Del_Success);
    }
}
