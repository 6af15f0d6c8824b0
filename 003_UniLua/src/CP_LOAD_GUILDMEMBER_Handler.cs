/*
 * Decodes the guild's member list and passes it straight to Load_Guild_Member_List_Success
 * listeners without storing it. An error code is logged instead, and nothing is broadcast.
 */
using System.Collections.Generic;

/// <summary>
/// The reply to the guild's member list.
/// </summary>
public class CP_LOAD_GUILDMEMBER_Handler : IBaseMsgHandler
{
    public void HandleMsg(ushort _usErrorcode, byte[] _MsgBuffer, byte[] _MsgSend = null)
    {
        if (_usErrorcode != 0)
        {
            DebugEx.Error("Loading the guild's members failed, error " + _usErrorcode);
            return;
        }
        List<Cmd.GuildMemberData> members = ProtoBuf.SerializerFunc.Deserialize<Cmd.GuildMemberList>(_MsgBuffer).list;
        Singleton<NotificationMG>.Ins.Broadcast<List<Cmd.GuildMemberData>>(AllEvent.Load_Guild_Member_List_Success, members);
    }
}
