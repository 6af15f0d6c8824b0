/// <summary>
/// The game's systems open as the player's team levels up; Init, on entering the game, asks for the
/// player's guild.
/// </summary>
public class SystemMG : Singleton<SystemMG>
{
    /// <summary>The message that a system is not open yet (our own id: the game's is not known).</summary>
    private const int SystemClosedMsg = 210100160;

    public void Init()
    {
        Singleton<GuildMG>.Ins.LoadRoleGuildData();
    }

    /// <summary>How many of the team's battle seats are open.</summary>
    public int GetOpenedOutFightGridNum()
    {
        int num = 0;
        foreach (bool open in Singleton<DataCenter>.Ins.mGameRoleSystemUiData.mOutFightGrid)
            if (open)
                num++;
        return num;
    }

    /// <summary>
    /// Whether the system is open: its Mercenary row's unlock event is achieved (or it has none). A
    /// closed one tells the player so, when asked.
    /// </summary>
    public bool GetSystemIfOpen(MaimSceneMenuType type, bool showTip)
    {
        MercenaryConfig system = Singleton<ConfigMG>.Ins.m_MercenaryTable.GetConfigByKey((int)type);
        bool open = system != null && system.GameEventID == 0;
        EventLogic logic = system == null || open ? null : Singleton<GameEventMG>.Ins.GetEventLogic(system.GameEventID);
        if (logic != null)
        {
            logic.Accept(0, null, null, data => open = true, true);
            logic.Stop();
        }
        if (!open && showTip)
            BaseMonoMG<AlertMsgData>.Ins.addPopGameAlert(ProvisoAlertType.kProvisoNoneAlert, GameAlertType.kPopNormal, MsgAlertType.kNone, new CombatEventData(SystemClosedMsg));
        return open;
    }
}
