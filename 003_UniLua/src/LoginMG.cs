using UnityEngine;

/// <summary>
/// The login: at start a guest logs in again and a new player is offered the guest login; then
/// it enters the game on the chosen server.
/// </summary>
public class LoginMG
{
    /// <summary>The main login panel, when the start screen has opened it.</summary>
    public GameObject mainLoginPanel;

    private GameObject m_LoginPanel;

    /// <summary>The id of this device, which the guest account is tied to.</summary>
    public static string GetDeviceID()
    {
        return SystemInfo.deviceUniqueIdentifier;
    }

    /// <summary>
    /// A guest logs in again at once, and a new player is offered the guest login; a player of
    /// another mode logs in from the start screen.
    /// </summary>
    public void AutoLogin()
    {
        string mode = LoginDataMG.getValue("LoginMode");
        if (mode == LoginMode.Visitor.ToString())
        {
            Cmd.LoginVisitor_Request request = new Cmd.LoginVisitor_Request();
            request.deviceid = GetDeviceID();
            MoreMessageSpin.Ins.Show();
            BaseMonoMG<NetMG>.Ins.SendToMainSrv(Net.NetProtocol.CP_LOGIN_VISITOR, request);
        }
        else if (mode == string.Empty || mode == LoginMode.None.ToString())
        {
            ShowLoginPanel(UiPrefabName.VisitorLoginPanel);
        }
    }

    /// <summary>Leaves the guest login for the account login.</summary>
    public void GotoLoginUiPanel()
    {
        ShowLoginPanel(UiPrefabName.AccountLoginPanel);
    }

    /// <summary>Closes the login panels once the player has logged in.</summary>
    public void CloseLoginPanels()
    {
        if (m_LoginPanel != null)
            UiFactory.Ins.UnshowUI(m_LoginPanel);
        if (mainLoginPanel != null)
            UiFactory.Ins.UnshowUI(mainLoginPanel);
        m_LoginPanel = null;
        mainLoginPanel = null;
    }

    /// <summary>Enters the game on the server, which is kept as the player's server.</summary>
    public void LogicSrvSelectSend(int srvSid)
    {
        LoginDataMG.setValue("srv_sid", srvSid.ToString());
        Cmd.Login_Request request = new Cmd.Login_Request();
        request.uid = Singleton<DataCenter>.Ins.mGameLoginLogicData.loginInfo.u_id;
        request.sid = srvSid;
        MoreMessageSpin.Ins.Show();
        BaseMonoMG<NetMG>.Ins.SendToMainSrv(Net.NetProtocol.CP_LOGIN_SRV, request);
    }

    private void ShowLoginPanel(UiPrefabName panel)
    {
        if (m_LoginPanel != null)
            UiFactory.Ins.UnshowUI(m_LoginPanel);
        m_LoginPanel = UiFactory.Ins.ShowModalUI(panel, false, UIEffectType.None);
    }
}
