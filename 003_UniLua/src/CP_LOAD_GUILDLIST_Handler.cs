using System.Collections.Generic;

/// <summary>
/// The reply to a page of the guild ranking: its guilds take their places from the page's start in
/// the ranking loaded so far, which the hall then shows.
/// </summary>
public class CP_LOAD_GUILDLIST_Handler : IBaseMsgHandler
{
    public void HandleMsg(ushort _usErrorcode, byte[] _MsgBuffer, byte[] _MsgSend = null)
    {
        if (_usErrorcode != 0)
        {
            DebugEx.Error("Loading the guild ranking failed, error " + _usErrorcode);
            return;
        }
        Cmd.GuildList_Request request = ProtoBuf.SerializerFunc.Deserialize<Cmd.GuildList_Request>(_MsgSend);
        Cmd.GuildList page = ProtoBuf.SerializerFunc.Deserialize<Cmd.GuildList>(_MsgBuffer);
        GuildDataCenter guild = Singleton<DataCenter>.Ins.m_GuildData;
        GuildDataCenter.PutPage(guild.totalGuildInfo, request.start, page.list);
        Singleton<NotificationMG>.Ins.Broadcast<List<Cmd.Guild_Response>>(AllEvent.Load_Guild_Success, guild.totalGuildInfo);
    }
}
