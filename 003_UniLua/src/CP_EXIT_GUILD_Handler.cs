/// <summary>
/// The reply to leaving the guild: the player is in none.
/// </summary>
public class CP_EXIT_GUILD_Handler : IBaseMsgHandler
{
    public void HandleMsg(ushort _usErrorcode, byte[] _MsgBuffer, byte[] _MsgSend = null)
    {
        if (_usErrorcode != 0)
        {
            DebugEx.Error("Leaving the guild failed, error " + _usErrorcode);
            return;
        }
        Singleton<DataCenter>.Ins.m_GuildData.setMyGuildInfo(new Cmd.RoleGuild_Response());
        Singleton<NotificationMG>.Ins.Broadcast(AllEvent.Exit_Guild_Success);
    }
}
