/*
 * Stores the applications to the player's guild in GuildDataCenter and broadcasts the stored list.
 * A failed reply is only logged, and the held list stays as it was.
 */
using System.Collections.Generic;

/// <summary>
/// The reply to the applications to the player's guild.
/// </summary>
public class CP_LOAD_GUILDAPPLY_Handler : IBaseMsgHandler
{
    public void HandleMsg(ushort _usErrorcode, byte[] _MsgBuffer, byte[] _MsgSend = null)
    {
        if (_usErrorcode != 0)
        {
            DebugEx.Error("Loading the guild's applications failed, error " + _usErrorcode);
            return;
        }
        GuildDataCenter guild = Singleton<DataCenter>.Ins.m_GuildData;
        // The decoded list replaces the held one instead of merging into it.
        guild.guildApplyList = ProtoBuf.SerializerFunc.Deserialize<Cmd.GuildApplyList>(_MsgBuffer).list;
        Singleton<NotificationMG>.Ins.Broadcast<List<Cmd.GuildApplyData>>(AllEvent.Load_Guild_Check_Success, guild.guildApplyList);
    }
}
