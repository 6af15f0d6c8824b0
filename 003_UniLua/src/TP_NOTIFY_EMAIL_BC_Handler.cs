/// <summary>
/// A mail the server sends unasked: it joins the mails held, and an open mail panel shows it.
/// </summary>
public class TP_NOTIFY_EMAIL_BC_Handler : IBaseMsgHandler
{
    public void HandleMsg(ushort _usErrorcode, byte[] _MsgBuffer, byte[] _MsgSend = null)
    {
        if (_usErrorcode != 0)
        {
            DebugEx.Error("The new mail came with error " + _usErrorcode);
            return;
        }
        Cmd.Email_Response mail = ProtoBuf.SerializerFunc.Deserialize<Cmd.Email_Response>(_MsgBuffer);
        Singleton<DataCenter>.Ins.mEmailItemList.Add(mail);
        Singleton<NotificationMG>.Ins.Broadcast<Cmd.Email_Response>(AllEvent.Mail_Item_Update, mail);
    }
}
