using System.Collections.Generic;

/// <summary>
/// The player's guild, and the guild's lists that the hall shows, as the reply handlers bring them.
/// </summary>
public class GuildDataCenter
{
    public List<Cmd.Guild_Response> guildBossDamageRankList = new List<Cmd.Guild_Response>();

    /// <summary>The player's place in the guild: the post, the guilds applied to, the rewards waiting.</summary>
    public Cmd.RoleGuild_Response myGuildInfo = new Cmd.RoleGuild_Response();
    public List<Cmd.GuildApplyData> guildApplyList = new List<Cmd.GuildApplyData>();

    /// <summary>The guild ranking's pages loaded so far, in order.</summary>
    public List<Cmd.Guild_Response> totalGuildInfo = new List<Cmd.Guild_Response>();

    /// <summary>The guild log's pages loaded so far, in order.</summary>
    public List<Cmd.GuildLog_Response> totalLogInfo = new List<Cmd.GuildLog_Response>();

    private readonly HashSet<GuildNotifyType> m_Notified = new HashSet<GuildNotifyType>();

    /// <summary>Starts with the player in no guild.</summary>
    public void Init()
    {
        myGuildInfo = new Cmd.RoleGuild_Response();
    }

    /// <summary>The player's guild, or null when the player is in none.</summary>
    public Cmd.Guild_Response getMyGuildDetailInfo()
    {
        return myGuildInfo.guild;
    }

    public bool isInGuild()
    {
        return myGuildInfo.guild != null;
    }

    /// <summary>Takes the player's guild as the server gives it.</summary>
    public void setMyGuildInfo(Cmd.RoleGuild_Response info)
    {
        myGuildInfo = info;
    }

    /// <summary>The id of the player's guild, 0 when the player is in none.</summary>
    public int guildId
    {
        get { return myGuildInfo.guild == null ? 0 : myGuildInfo.guild.guildidx; }
    }

    /// <summary>Whether the player has applied to the guild and not yet cancelled.</summary>
    public bool ifHasApplyGuild(int guildIdx)
    {
        return myGuildInfo.applylist.Contains(guildIdx);
    }

    /// <summary>The members a guild of that level takes, from the UnionMain table.</summary>
    public int getMaxMemberLimitByLv(int level)
    {
        return Singleton<ConfigMG>.Ins.m_UnionMainTable.GetConfigByKey(380000000 + level).MaxMember;
    }

    /// <summary>Whether the player's post holds the power: the chairman every one, the vice chairman the approvals.</summary>
    public bool IfHasPowerByPowerType(EGuildPowerType power)
    {
        switch ((EGuildPowerType)myGuildInfo.guildpost)
        {
            case EGuildPowerType.Chairman:
                return true;
            case EGuildPowerType.ViceChairman:
                return power == EGuildPowerType.MemberApproval;
            default:
                return false;
        }
    }

    /// <summary>Whether a contribution reward waits to be received.</summary>
    public bool IsGuildContributionRewardRedShow()
    {
        return myGuildInfo.awardlist.Count > 0;
    }

    /// <summary>Whether new applications to the guild wait to be seen.</summary>
    public bool IsGuildHallApplyRedShow()
    {
        return m_Notified.Contains(GuildNotifyType.Apply);
    }

    /// <summary>Shows or clears the red point of the news, and tells the panels.</summary>
    public void GuildRedPointNotify(GuildNotifyType type, bool show)
    {
        if (show)
            m_Notified.Add(type);
        else
            m_Notified.Remove(type);
        Singleton<NotificationMG>.Ins.Broadcast(AllEvent.Guild_Notify);
    }

    public void clearTotalGuildListData()
    {
        totalGuildInfo.Clear();
    }

    public void clearTotalLogListData()
    {
        totalLogInfo.Clear();
    }

    /// <summary>Puts a page's rows in the list from the page's start, over the rows already there.</summary>
    public static void PutPage<T>(List<T> list, int start, List<T> rows)
    {
        for (int i = 0; i < rows.Count; i++)
        {
            if (start + i < list.Count)
                list[start + i] = rows[i];
            else
                list.Add(rows[i]);
        }
    }
}
