using System.Collections.Generic;
using Cmd;
using Net;

/// <summary>
/// The guild's requests to the main server. Their replies go to the CP_*_Handler classes, which
/// keep what they bring in DataCenter.m_GuildData and tell the panels; the reply to a creation goes
/// to the protocol event that the creation panel listens to.
/// </summary>
public class GuildMG : Singleton<GuildMG>
{
    /// <summary>The tokens a new guild costs (the Setting table's CreateGuildCostToken).</summary>
    public int createGuildCostToken
    {
        get { return int.Parse(Singleton<ConfigMG>.Ins.m_SettingTable.GetConfigByKey("CreateGuildCostToken").Value); }
    }

    /// <summary>Asks for a new guild of that name; an empty name is refused with the invalid-name alert.</summary>
    public void CreateGuild(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            BaseMonoMG<AlertMsgData>.Ins.addPopGameAlert(ProvisoAlertType.kProvisoNoneAlert, GameAlertType.kPopNormal, MsgAlertType.kNone, new CombatEventData(210100131));
            return;
        }
        BaseMonoMG<NetMG>.Ins.SendToMainSrv(NetProtocol.CP_CREATE_GUILD, new CreateGuild_Request { guildname = name });
    }

    /// <summary>Loads the player's guild: the post, the guild's details, the applications sent.</summary>
    public void LoadRoleGuildData()
    {
        BaseMonoMG<NetMG>.Ins.SendToMainSrv<object>(NetProtocol.CP_LOAD_ROLEGUILD, null);
    }

    /// <summary>Loads a page of the guild ranking: count guilds from the place start (0 is the first).</summary>
    public void LoadGuildListData(int start, int count)
    {
        BaseMonoMG<NetMG>.Ins.SendToMainSrv(NetProtocol.CP_LOAD_GUILDLIST, new GuildList_Request { start = start, count = count });
    }

    /// <summary>Loads a page of the guild's log: count entries from the place start (0 is the first).</summary>
    public void LoadGuildLogListData(int start, int count)
    {
        BaseMonoMG<NetMG>.Ins.SendToMainSrv(NetProtocol.CP_LOAD_GUILDLOG, new GuildLog_Request { start = start, count = count });
    }

    public void LoadGuildMemberListData(int guildId)
    {
        BaseMonoMG<NetMG>.Ins.SendToMainSrv(NetProtocol.CP_LOAD_GUILDMEMBER, new GuildMemberList_Request { guildidx = guildId });
    }

    /// <summary>Loads the applications to the player's guild.</summary>
    public void LoadGuildApplyListData()
    {
        BaseMonoMG<NetMG>.Ins.SendToMainSrv<object>(NetProtocol.CP_LOAD_GUILDAPPLY, null);
    }

    public void ApplyGuild(int guildIdx)
    {
        BaseMonoMG<NetMG>.Ins.SendToMainSrv(NetProtocol.CP_GUILD_APPLY, new GuildApply_Request { guildidx = guildIdx });
    }

    public void CancelApplyGuild(int guildIdx)
    {
        BaseMonoMG<NetMG>.Ins.SendToMainSrv(NetProtocol.CP_GUILD_CANCEL_APPLY, new CancelGuildApply_Request { guildidx = guildIdx });
    }

    public void ExitGuild()
    {
        BaseMonoMG<NetMG>.Ins.SendToMainSrv<object>(NetProtocol.CP_EXIT_GUILD, null);
    }

    /// <summary>Refuses the applications of these roles.</summary>
    public void IgnoreAllGuildApply(List<int> uids)
    {
        CheckGuildApply(uids, EGuildApplyOperateType.Refuse);
    }

    /// <summary>Approves or refuses the applications of these roles.</summary>
    public void CheckGuildApply(List<int> uids, EGuildApplyOperateType deal)
    {
        GuildReview_Request request = new GuildReview_Request { deal = (int)deal };
        request.uids.AddRange(uids);
        BaseMonoMG<NetMG>.Ins.SendToMainSrv(NetProtocol.CP_GUILD_REVIEW, request);
    }
}
