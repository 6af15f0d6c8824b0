/// <summary>
/// The reply to claiming the energy prize; the panel marks it taken when it asks.
/// </summary>
public class CP_AWARD_FRIENDSENERGY_Handler : IBaseMsgHandler
{
    public void HandleMsg(ushort _usErrorcode, byte[] _MsgBuffer, byte[] _MsgSend = null)
    {
        if (_usErrorcode != 0)
            DebugEx.Error("Claiming the energy prize failed, error " + _usErrorcode);
    }
}
