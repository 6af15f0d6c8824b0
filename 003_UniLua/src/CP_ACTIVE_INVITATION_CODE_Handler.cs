/// <summary>
/// The reply to entering an inviter's code: the server has taken it.
/// </summary>
public class CP_ACTIVE_INVITATION_CODE_Handler : IBaseMsgHandler
{
    public void HandleMsg(ushort _usErrorcode, byte[] _MsgBuffer, byte[] _MsgSend = null)
    {
        if (_usErrorcode != 0)
        {
            DebugEx.Error("Entering the invitation code failed, error " + _usErrorcode);
            return;
        }
        Singleton<NotificationMG>.Ins.Broadcast(AllEvent.Confirm_Invitation_Code);
    }
}
