/*
 * Runs the start-game screen. It sets localized labels, wires each button to its action, and waits
 * for the Refresh_CurrentSrv notification to learn which server is chosen. refreshSrv stores that
 * server's id and name in DataCenter's login data and shows the name in a colour that depends on
 * the server's state. It also updates the Facebook button and the notice text from the saved login
 * mode. The start button then sends the stored id to the login control. The static helpers pick a
 * default server id from the saved srv_sid value and DataCenter's server list, and look up a
 * server's name.
 */
using UnityEngine;





public class StartGamePanelLogic : MonoBehaviour 
{
    public GameObject StartGameBtn;
    public GameObject LoginPlatformBtn;
    public GameObject InfoNode;
    public GameObject SrvBtn;
    public GameObject SetBtn;
    public GameObject SwtichAcountBtn;
    public GameObject EmailBtn;
    public GameObject BindFacebookBtn;
    public GameObject NoticeNode;

    public UILabel SrvName;
    public UILabel IntoGameBtnLabel;
    public UILabel NoticeLabel;
    public UILabel SwitchAccountLabel;
    public UILabel EmailBtnLabel;
    public UILabel BindFacebookBtnLabel;
    public UILabel BundleVersionLabel;

    // Variables
    private int srvSid;
    private Cmd.Balance_Reponse.Server oftenSrv;
    public static bool isActive = true;
    

    #region UnityCallBackFunc

    void Awake()
    {
        LabelTextInit();
        // The bind button stays hidden until refreshSrv decides, from the login mode, whether to
        // show it.
        BindFacebookBtn.SetActive(false);
        // 登录界面代码
        Singleton<NotificationMG>.Ins.AddListener<int>(AllEvent.Refresh_CurrentSrv, refreshSrv);
    }

    void Start()
    {
        UIEventListener.Get(StartGameBtn).onClick = OnStartGameBtnClick;
        UIEventListener.Get(LoginPlatformBtn).onClick = OnLoginPlatformBtnClick;
        UIEventListener.Get(SrvBtn).onClick = OnSrvBtnClick;
        UIEventListener.Get(SetBtn).onClick = OnSetBtnClick;
        UIEventListener.Get(SwtichAcountBtn).onClick = OnSwtichAcountBtnClick;
        UIEventListener.Get(EmailBtn).onClick = OnEmailBtnClick;
        UIEventListener.Get(BindFacebookBtn).onClick = OnBindFacebookBtnClick;
    }

    /// <summary>
    /// Starts the platform login coroutine only when PlatformMG reports that SDK auto-login is on.
    /// </summary>
    private void DelayForThirdLogin()
    {
        if (PlatformMG.Ins.GetIfAutoLoginSdk())
        {
            // The coroutine is started by name on PlatformMG, so it runs on that object and the
            // name must match a coroutine method there.
            PlatformMG.Ins.StartCoroutine("LoginToPlatform", LoginMode.None);
        }
    }

    void OnEnable()
    {
        SoundManager.Ins.PlayBackgroundAudio("Wave/Music/music_login.mp3");
    }

    void OnDestroy()
    {
        Singleton<NotificationMG>.Ins.RemoveListener<int>(AllEvent.Refresh_CurrentSrv, refreshSrv);
    }

    #endregion

    private void LabelTextInit()
    {
        IntoGameBtnLabel.text = Localization.instance.Get("prefabs_63_01");
        NoticeLabel.text = Localization.instance.Get("prefabs_63_02");
        SwitchAccountLabel.text = Localization.instance.Get("Button_Login_005");
        BindFacebookBtnLabel.text = Localization.instance.Get("FbFriend_Binding_001");

        BundleVersionLabel.text = VersionNsLogic.GetVersionText();
    }


    //  刷新界面状态，显示/隐藏 绑定Facebook的按钮
    private void refreshBindFBBtnState()
    {
        // Any saved login mode other than Facebook shows the bind button, including an empty
        // value.
        if (LoginDataMG.getValue("LoginMode") == LoginMode.Facebook.ToString())
        {
            BindFacebookBtn.SetActive(false);
        }
        else
        {
            BindFacebookBtn.SetActive(true);
        }
    }

    // 刷新NoticeNode页面节点
    private void refreshNoticeNode()
    {
        // Modes other than Visitor, Game and Facebook leave the notice text empty.
        string loginMode = LoginDataMG.getValue("LoginMode");
        string content = string.Empty;
        if (loginMode == LoginMode.Visitor.ToString())
        {
            content = Localization.instance.Get("Txt_Login_010");
        }
        else if (loginMode == LoginMode.Game.ToString())
        {
            content = Localization.instance.Get("Txt_Login_009");
        }
        else if (loginMode == LoginMode.Facebook.ToString())
        {
            content = Localization.instance.Get("Txt_Login_008");
        }
        UnityUtility.SetChildObjectValue(NoticeNode, "Label", content);
    }

    private void refreshSrv( int Sid)
    {
        // Choosing a server hides the platform login button and turns the server button's collider
        // back on so it can be clicked.
        LoginPlatformBtn.SetActive(false);
        SrvBtn.GetComponent<UnityEngine.BoxCollider>().enabled = true;
        srvSid = Sid;
        Singleton<DataCenter>.Ins.mGameLoginLogicData.logicSrvInfo.logicServId = srvSid;
        Singleton<DataCenter>.Ins.mGameLoginLogicData.logicSrvInfo.logicServName = GetSerNameBySerID(srvSid);
        oftenSrv = SrvSelect.FindfSrvFromSrvSid(srvSid);
        // Each of state 0, state 1 and any other state wraps the name in its own NGUI colour tag.
        // If the id isn't found in the list, the name label and InfoNode are left as they were.
        if (oftenSrv != null)
        {
            switch (oftenSrv.state)
            {
                case 0:
                    SrvName.text = "[7e7e7e]" + oftenSrv.name + "[-]";
                    break;
                case 1:
                    SrvName.text = "[89E100]" + oftenSrv.name + "[-]";
                    break;
                default:
                    SrvName.text = "[F74301]" + oftenSrv.name + "[-]";
                    break;
            }
            InfoNode.SetActive(true);
        }
        refreshBindFBBtnState();
        refreshNoticeNode();
        // Hides MoreMessageSpin once the server info and the login-mode controls are updated.
        MoreMessageSpin.Ins.Hide();

    }

    // 响应【进入游戏】按钮激活动作
    void OnStartGameBtnClick(GameObject go)
    {
        // Sends whatever id refreshSrv last stored, then removes this handler so repeat clicks
        // don't send the selection again.
        Singleton<GlobalMG>.Ins.m_LoginControl.LogicSrvSelectSend(Singleton<DataCenter>.Ins.mGameLoginLogicData.logicSrvInfo.logicServId);
        UIEventListener.Get(this.StartGameBtn).onClick -= this.OnStartGameBtnClick;
    }

    private void OnLoginPlatformBtnClick(GameObject go)
    {
        PlatformMG.Ins.StartCoroutine("LoginToPlatform", LoginMode.None);
    }
     


    void OnSrvBtnClick(GameObject go)
    {
        UiFactory.Ins.ShowModalUI(UiPrefabName.srvSelectPanel, false, UIEffectType.None);
    }

    void OnSetBtnClick(GameObject go)
    {
        UiFactory.Ins.ShowModalUI(UiPrefabName.SetPanel, true, UIEffectType.PopOut);
    }

    void OnSwtichAcountBtnClick(GameObject go)
    {
        // Opens the main login panel and stores it in the login control's mainLoginPanel.
        Singleton<GlobalMG>.Ins.m_LoginControl.mainLoginPanel = UiFactory.Ins.ShowUI(UiPrefabName.NewMainLoginPanel, false, true, UIEffectType.None, true);
    }

    void OnEmailBtnClick(GameObject go)
    {
        MobileMG.SendEmail(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
    }

    void OnBindFacebookBtnClick(GameObject go)
    {
        // Opens the same login panel as switching account, then starts the platform login
        // coroutine in Facebook mode.
        Singleton<GlobalMG>.Ins.m_LoginControl.mainLoginPanel = UiFactory.Ins.ShowUI(UiPrefabName.NewMainLoginPanel, false, true, UIEffectType.None, true);
        PlatformMG.Ins.StartCoroutine("LoginToPlatform", LoginMode.Facebook);
    }

    /// <summary>
    /// Sends the stored server id when the EndConnect event fires, then removes itself, so it runs
    /// once for each registration.
    /// </summary>
    private void ListenConnect(object _Obj)
    {
        Singleton<GlobalMG>.Ins.m_LoginControl.LogicSrvSelectSend(Singleton<DataCenter>.Ins.mGameLoginLogicData.logicSrvInfo.logicServId);
        EventMG.NetEvent.DelFunc(NetEventType.EndConnect, ListenConnect);
    }

    /// <summary>
    /// With no saved srv_sid, returns the first server whose state is 1. A saved id is parsed with
    /// int.Parse, which throws on non-numeric text, and is kept only if it appears in srvList;
    /// otherwise the first state-1 server is returned. If none qualifies, the result falls back to
    /// the first server in the list, or 0 for an empty list. For example, a saved 7 with a list of
    /// sid 3 (state 0) and sid 5 (state 1) gives 5; without the sid 5 entry it gives 3.
    /// </summary>
    public static int GetCurrentSrvId()
    {
        int serverId = 0;
        if (LoginDataMG.getValue("srv_sid") == string.Empty)
        {
            foreach (Cmd.Balance_Reponse.Server info in Singleton<DataCenter>.Ins.mGameLoginLogicData.srvList)
            {
                if (info.state == 1)
                {
                    serverId = info.sid;
                    return serverId;
                }
            }
        }
        else
        {
            string srvSid = LoginDataMG.getValue("srv_sid");
            serverId = int.Parse(srvSid);
        }

        if (!IsContainsSevId(serverId))
        {
            foreach (Cmd.Balance_Reponse.Server info in Singleton<DataCenter>.Ins.mGameLoginLogicData.srvList)
            {
                if (info.state == 1)
                {
                    serverId = info.sid;
                    return serverId;
                }
            }
            serverId = 0;
        }

        if (serverId == 0 && Singleton<DataCenter>.Ins.mGameLoginLogicData.srvList.Count > 0)
        {
            serverId = Singleton<DataCenter>.Ins.mGameLoginLogicData.srvList[0].sid;
        }

        return serverId;
    }

    private static bool IsContainsSevId(int srvId)
    {
        foreach (Cmd.Balance_Reponse.Server info in Singleton<DataCenter>.Ins.mGameLoginLogicData.srvList)
        {
            if (info.sid == srvId)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Falls back to the id as text when no server matches; if several servers share the id, the
    /// last one's name wins.
    /// </summary>
    public static string GetSerNameBySerID(int iSerID)
    {
        string strSerName = iSerID.ToString();
        foreach (Cmd.Balance_Reponse.Server info in Singleton<DataCenter>.Ins.mGameLoginLogicData.srvList)
        {
            if (info.sid == iSerID)
            {
                strSerName = info.name;
            }
        }
        return strSerName;
    }


    void Update()
    {

    }
}
