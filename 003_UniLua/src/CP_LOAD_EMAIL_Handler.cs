/// <summary>
/// The reply to the mail request sent when the role enters the game: the mails and the logs, which
/// take the place of those held.
/// </summary>
public class CP_LOAD_EMAIL_Handler : IBaseMsgHandler
{
    public void HandleMsg(ushort _usErrorcode, byte[] _MsgBuffer, byte[] _MsgSend = null)
    {
        if (_usErrorcode != 0)
        {
            DebugEx.Error("Loading the mails failed, error " + _usErrorcode);
            return;
        }
        Cmd.EmailList_Response mails = ProtoBuf.SerializerFunc.Deserialize<Cmd.EmailList_Response>(_MsgBuffer);
        Singleton<DataCenter>.Ins.mEmailItemList.Clear();
        Singleton<DataCenter>.Ins.mEmailItemList.AddRange(mails.list);
        Singleton<DataCenter>.Ins.mLogItemList.Clear();
        Singleton<DataCenter>.Ins.mLogItemList.AddRange(mails.loglist);
    }
}
