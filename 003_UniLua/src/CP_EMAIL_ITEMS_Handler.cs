/// <summary>
/// The reply to claiming a mail's items; the mail panel removes the mail when it asks.
/// </summary>
public class CP_EMAIL_ITEMS_Handler : IBaseMsgHandler
{
    public void HandleMsg(ushort _usErrorcode, byte[] _MsgBuffer, byte[] _MsgSend = null)
    {
        if (_usErrorcode != 0)
            DebugEx.Error("Claiming the mail's items failed, error " + _usErrorcode);
    }
}
