/// <summary>
/// Handles the server's message of one protocol code: the error code, the body, and the bytes of
/// the request it answers (null for a message the server sent unasked).
/// </summary>
public interface IBaseMsgHandler
{
    void HandleMsg(ushort _usErrorcode, byte[] _MsgBuffer, byte[] _MsgSend = null);
}
