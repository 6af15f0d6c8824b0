/// <summary>
/// The reply to cancelling an application: the guild leaves the ones applied to.
/// </summary>
public class CP_GUILD_CANCEL_APPLY_Handler : IBaseMsgHandler
{
    public void HandleMsg(ushort _usErrorcode, byte[] _MsgBuffer, byte[] _MsgSend = null)
    {
        if (_usErrorcode != 0)
        {
            DebugEx.Error("Cancelling the application failed, error " + _usErrorcode);
            return;
        }
        Cmd.CancelGuildApply_Request request = ProtoBuf.SerializerFunc.Deserialize<Cmd.CancelGuildApply_Request>(_MsgSend);
        Singleton<DataCenter>.Ins.m_GuildData.myGuildInfo.applylist.Remove(request.guildidx);
        Singleton<NotificationMG>.Ins.Broadcast(AllEvent.Cancel_Apply_Guild);
    }
}
