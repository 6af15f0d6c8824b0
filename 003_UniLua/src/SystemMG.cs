/// <summary>
/// The game's systems open as the player's team levels up; Init takes the level reached, and asks
/// for the player's guild.
/// </summary>
public class SystemMG : Singleton<SystemMG>
{
    public int m_CorpsLevel;

    public void Init()
    {
        m_CorpsLevel = Singleton<DataCenter>.Ins.m_PlayerData._CorpsLevel;
        Singleton<GuildMG>.Ins.LoadRoleGuildData();
    }
}
