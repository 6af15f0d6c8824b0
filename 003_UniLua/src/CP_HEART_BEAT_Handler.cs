/// <summary>
/// The heartbeat's reply brings the server's clock.
/// </summary>
public class CP_HEART_BEAT_Handler : IBaseMsgHandler
{
    public void HandleMsg(ushort _usErrorcode, byte[] _MsgBuffer, byte[] _MsgSend = null)
    {
        // An error code, or a null or empty body, returns before decoding, so TimeMG keeps
        // whatever server time it already had.
        if (_usErrorcode != 0 || _MsgBuffer == null || _MsgBuffer.Length == 0)
            return;
        ClientProtocol.HeartBeat_Response beat = ProtoBuf.SerializerFunc.Deserialize<ClientProtocol.HeartBeat_Response>(_MsgBuffer);
        TimeMG.Instance().setServerTime(beat.time);
    }
}
