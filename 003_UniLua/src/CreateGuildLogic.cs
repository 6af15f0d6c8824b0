/*
 * Runs the guild-creation panel. Awake subscribes to the CP_CREATE_GUILD protocol reply, finds the
 * back button, OK button, nodes, input label and title, and fills them with localized text; Start
 * then shows the token cost read from GuildMG. Clicking OK passes the typed name to
 * GuildMG.CreateGuild. The server's answer arrives in OnCreateGuildResponse, which either shows an
 * alert for a known error code or, on success with a payload, charges the cost, posts
 * CreateOrAddGuild and swaps to the success panel. OnDestroy removes the handler that Awake
 * registered.
 */
using UnityEngine;
using Net;
using Cmd;

public class CreateGuildLogic : MonoBehaviour 
{
    GameObject TitleLabel;
    GameObject BackBtn;
    GameObject okBtn;
    GameObject m_NeedItemNode;
    GameObject m_CreateNode;
    GameObject m_inputText;

    public CreateGuildLogic()
    { 
    }

    void Awake()
    {
        // This handler is added here and removed in OnDestroy. The two calls must stay paired so
        // the protocol event does not call into a destroyed panel.
        EventMG.ProtocolEvent.AddFunc(NetProtocol.CP_CREATE_GUILD, OnCreateGuildResponse);

        UnityUtility.FindChildTraversing(base.gameObject.transform, "BackButton", ref BackBtn);
        UIEventListener.Get(BackBtn).onClick = OnBackBtnClicked;

        UnityUtility.FindChildTraversing(base.gameObject.transform, "ButtonNode", ref okBtn);
        UIEventListener.Get(okBtn).onClick = OnOKBtnClicked;

        m_NeedItemNode = transform.Find("NeedItemNode").gameObject;
        m_CreateNode = transform.Find("CreateNode").gameObject;

        okBtn.GetComponentInChildren<UILabel>().text = Localization.instance.Get("Guild_Create_106");

        UnityUtility.FindChildTraversing(m_CreateNode.transform, "InputText", ref m_inputText);
        // The input label starts out showing this localized placeholder. OnOKBtnClicked compares
        // against the same key to tell whether the player typed anything.
        m_inputText.GetComponent<UILabel>().text = Localization.instance.Get("Guild_Create_105");

        UnityUtility.FindChildTraversing(base.transform, "TileLabel", ref TitleLabel);
        TitleLabel.GetComponent<UILabel>().text = Localization.instance.Get("Guild_Create_101");
	}

    void Start() 
    {
        GameObject NeedItemNode_Label = null;
        // The cost label is filled in Start, after Awake, so it shows createGuildCostToken as
        // GuildMG holds it at that moment.
        UnityUtility.FindChildTraversing(m_NeedItemNode.transform, "Label", ref NeedItemNode_Label);
        NeedItemNode_Label.GetComponent<UILabel>().text = Singleton<GuildMG>.Ins.createGuildCostToken.ToString();
	}

    void OnDestroy()
    {
        EventMG.ProtocolEvent.DelFunc(NetProtocol.CP_CREATE_GUILD, OnCreateGuildResponse);
    }

    private void OnCreateGuildResponse(object _EventData)
    {
        // The first item of the event data is the result code. The second item, the payload bytes,
        // is read only after the code equals SUCCESS.
        ushort err = (ushort)EventData.First(_EventData);
        if (err != (ushort)Cmd.RESULT.SUCCESS)
        {
            // Only three error codes produce a popup. Any other failure code returns without
            // telling the player anything.
            if (err == (ushort)Cmd.RESULT.LOGIC_GUILD_NAME_INVALID)
            {
                BaseMonoMG<AlertMsgData>.Ins.addPopGameAlert(ProvisoAlertType.kProvisoNoneAlert, GameAlertType.kPopNormal, MsgAlertType.kNone, new CombatEventData(210100131), null);
            }
            else if (err == (ushort)Cmd.RESULT.LOGIC_GUILD_HAVE)
            {
                // LOGIC_GUILD_HAVE and LOGIC_GUILD_HAVE_SOMEONE show the same confirm-style alert.
                // Confirming it closes this panel and reloads the role's guild data.
                BaseMonoMG<AlertMsgData>.Ins.addPopGameAlert(ProvisoAlertType.kProvisoNoneAlert, GameAlertType.kPopNormal, MsgAlertType.kMsgSecondAlert, new CombatEventData(210000149)
                    , delegate()
                    {
                        UiFactory.Ins.UnshowUI(gameObject);
                        Singleton<GuildMG>.Ins.LoadRoleGuildData();
                    }, null);
            }
            else if (err == (ushort)Cmd.RESULT.LOGIC_GUILD_HAVE_SOMEONE)
            {
                BaseMonoMG<AlertMsgData>.Ins.addPopGameAlert(ProvisoAlertType.kProvisoNoneAlert, GameAlertType.kPopNormal, MsgAlertType.kMsgSecondAlert, new CombatEventData(210000149)
                    , delegate()
                    {
                        UiFactory.Ins.UnshowUI(gameObject);
                        Singleton<GuildMG>.Ins.LoadRoleGuildData();
                    }, null);
            }

            return;
        }

        byte[] data = (byte[])EventData.Second(_EventData);
        // A success code with a null payload is logged, and the method stops before any token
        // change or event is raised.
        if (data == null)
        {
            DebugEx.Error("OnCreateGuildResponse return null");
            return;
        }

        // The cost is negated so listeners subtract it. For example, a cost of 500 broadcasts
        // -500.
        Singleton<NotificationMG>.Ins.Broadcast(AllEvent.Player_Token_Change, -(Singleton<GuildMG>.Ins.createGuildCostToken));

        EventMG.GameEvent.PostEvent(GameEventType.CreateOrAddGuild, null);

        SecondConfirm();
    }

    void SecondConfirm()
    {
        // This panel is hidden before the success panel opens. The success panel's callback
        // reloads guild data when it runs.
        UiFactory.Ins.UnshowUI(gameObject);
        GameObject goPanel = UiFactory.Ins.ShowModelessUI(UiPrefabName.GuildCreateSuccessPanel);
        Singleton<NotificationMG>.Ins.Broadcast(AllEvent.Create_Guild_Response);
        goPanel.GetComponent<GuildCreateSuccessPanelLogic>().setCallBackFunc(
            delegate()
            {
                Singleton<GuildMG>.Ins.LoadRoleGuildData();
            }

        );
    }

    void OnOKBtnClicked(GameObject obj)
    {
        string sGuildName = m_inputText.GetComponent<UILabel>().text;
        // If the label still holds the placeholder, an empty string is sent instead of the
        // placeholder text.
        if (sGuildName == Localization.instance.Get("Guild_Create_105"))
            sGuildName = string.Empty;

        Singleton<GuildMG>.Ins.CreateGuild(sGuildName);
    }

	void OnBackBtnClicked(GameObject obj)
    {
        UiFactory.Ins.UnshowUI(gameObject);
    }
}
