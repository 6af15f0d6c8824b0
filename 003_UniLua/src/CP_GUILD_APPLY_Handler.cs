/// <summary>
/// The reply to applying to a guild: the guild joins the ones applied to.
/// </summary>
public class CP_GUILD_APPLY_Handler : IBaseMsgHandler
{
    public void HandleMsg(ushort _usErrorcode, byte[] _MsgBuffer, byte[] _MsgSend = null)
    {
        if (_usErrorcode != 0)
        {
            DebugEx.Error("Applying to the guild failed, error " + _usErrorcode);
            return;
        }
        Cmd.GuildApply_Request request = ProtoBuf.SerializerFunc.Deserialize<Cmd.GuildApply_Request>(_MsgSend);
        Singleton<DataCenter>.Ins.m_GuildData.myGuildInfo.applylist.Add(request.guildidx);
        Singleton<NotificationMG>.Ins.Broadcast(AllEvent.Apply_Guild_Success);
    }
}
