/// <summary>
/// The reply to approving or refusing applications: on success they leave the guild's
/// applications. Either way the hall is told what was done.
/// </summary>
public class CP_GUILD_REVIEW_Handler : IBaseMsgHandler
{
    public void HandleMsg(ushort _usErrorcode, byte[] _MsgBuffer, byte[] _MsgSend = null)
    {
        Cmd.GuildReview_Request request = ProtoBuf.SerializerFunc.Deserialize<Cmd.GuildReview_Request>(_MsgSend);
        if (_usErrorcode != 0)
        {
            DebugEx.Error("Reviewing the applications failed, error " + _usErrorcode);
            Singleton<NotificationMG>.Ins.Broadcast<int>(AllEvent.Check_Guild_Wrong, request.deal);
            return;
        }
        Singleton<DataCenter>.Ins.m_GuildData.guildApplyList.RemoveAll(apply => request.uids.Contains(apply.uid));
        Singleton<NotificationMG>.Ins.Broadcast<int>(AllEvent.Check_Guild_Success, request.deal);
    }
}
