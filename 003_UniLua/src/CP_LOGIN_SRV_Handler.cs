using UnityEngine;

/// <summary>
/// The reply to entering the game on a server: the player's role. The main scene then takes the
/// start screen's place, presses are routed to the guide, and the role's guide starts.
/// </summary>
public class CP_LOGIN_SRV_Handler : IBaseMsgHandler
{
    public void HandleMsg(ushort _usErrorcode, byte[] _MsgBuffer, byte[] _MsgSend = null)
    {
        MoreMessageSpin.Ins.Hide();
        if (_usErrorcode != 0)
        {
            DebugEx.Error("Entering the game failed, error " + _usErrorcode);
            return;
        }

        Cmd.Role_Reponse role = ProtoBuf.SerializerFunc.Deserialize<Cmd.Role_Reponse>(_MsgBuffer);
        Singleton<DataCenter>.Ins.InitRoleReponse(role);
        DebugEx.Info("Entered the game as " + Singleton<DataCenter>.Ins.m_PlayerData.PlayerName + ", VIP " + Singleton<DataCenter>.Ins.m_PlayerData.VIPLevel);
        GameObject start;
        if (UiFactory.Ins.cachePrefab.TryGetValue(UiPrefabName.StartGamePanel, out start))
            UiFactory.Ins.UnshowUI(start);
        UiFactory.Ins.ShowUI(UiPrefabName.MainScene, true, false);
        Singleton<OnClickRectMG>.Ins.Init();
        Singleton<GuideMG>.Ins.CreateMainGuide(Singleton<DataCenter>.Ins.m_PlayerData.m_LastNewbies);
    }
}
