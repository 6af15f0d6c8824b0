using System.Collections.Generic;

/// <summary>
/// The player's guild.
/// </summary>
public class GuildDataCenter
{
    private Cmd.Guild_Response m_MyGuild;
    public Cmd.RoleGuild_Response myGuildInfo = new Cmd.RoleGuild_Response();
    public List<Cmd.Guild_Response> totalGuildInfo = new List<Cmd.Guild_Response>();
    public List<Cmd.Guild_Response> guildBossDamageRankList = new List<Cmd.Guild_Response>();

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

    public bool isInGuild()
    {
        return m_MyGuild != null;
    }
}
