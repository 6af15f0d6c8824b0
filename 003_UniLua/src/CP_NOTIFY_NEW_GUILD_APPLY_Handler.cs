/// <summary>
/// The server's news that someone applied to the player's guild: the applications' red point.
/// </summary>
public class CP_NOTIFY_NEW_GUILD_APPLY_Handler : IBaseMsgHandler
{
    public void HandleMsg(ushort _usErrorcode, byte[] _MsgBuffer, byte[] _MsgSend = null)
    {
        Singleton<DataCenter>.Ins.m_GuildData.GuildRedPointNotify(GuildNotifyType.Apply, true);
    }
}
