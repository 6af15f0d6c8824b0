/// <summary>
/// The reply to loading the player's guild: the post, the guild's details (none when the player is
/// in no guild), the guilds applied to. The hall shows the guild's level and exp again.
/// </summary>
public class CP_LOAD_ROLEGUILD_Handler : IBaseMsgHandler
{
    public void HandleMsg(ushort _usErrorcode, byte[] _MsgBuffer, byte[] _MsgSend = null)
    {
        if (_usErrorcode != 0)
        {
            DebugEx.Error("Loading the player's guild failed, error " + _usErrorcode);
            return;
        }
        Cmd.RoleGuild_Response info = ProtoBuf.SerializerFunc.Deserialize<Cmd.RoleGuild_Response>(_MsgBuffer);
        Singleton<DataCenter>.Ins.m_GuildData.setMyGuildInfo(info);
        if (info.guild != null)
            Singleton<NotificationMG>.Ins.Broadcast(AllEvent.Guild_Contribution_Update);
    }
}
