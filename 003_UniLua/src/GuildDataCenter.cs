/// <summary>
/// The player's guild.
/// </summary>
public class GuildDataCenter
{
    private Cmd.Guild_Response m_MyGuild;

    /// <summary>Starts with the player in no guild.</summary>
    public void Init()
    {
        m_MyGuild = null;
    }

    /// <summary>The player's guild, or null when the player is in none.</summary>
    public Cmd.Guild_Response getMyGuildDetailInfo()
    {
        return m_MyGuild;
    }
}
