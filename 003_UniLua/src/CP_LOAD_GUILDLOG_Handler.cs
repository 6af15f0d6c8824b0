using System.Collections.Generic;

/// <summary>
/// The reply to a page of the guild's log: its entries take their places from the page's start in
/// the log loaded so far, which the hall then shows.
/// </summary>
public class CP_LOAD_GUILDLOG_Handler : IBaseMsgHandler
{
    public void HandleMsg(ushort _usErrorcode, byte[] _MsgBuffer, byte[] _MsgSend = null)
    {
        if (_usErrorcode != 0)
        {
            DebugEx.Error("Loading the guild log failed, error " + _usErrorcode);
            return;
        }
        Cmd.GuildLog_Request request = ProtoBuf.SerializerFunc.Deserialize<Cmd.GuildLog_Request>(_MsgSend);
        Cmd.GuildLogList page = ProtoBuf.SerializerFunc.Deserialize<Cmd.GuildLogList>(_MsgBuffer);
        GuildDataCenter guild = Singleton<DataCenter>.Ins.m_GuildData;
        GuildDataCenter.PutPage(guild.totalLogInfo, request.start, page.list);
        Singleton<NotificationMG>.Ins.Broadcast<List<Cmd.GuildLog_Response>>(AllEvent.Load_Log_Success, guild.totalLogInfo);
    }
}
