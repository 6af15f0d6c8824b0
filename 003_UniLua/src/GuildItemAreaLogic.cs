/*
 * Shows one row of the guild ranking list and lets the player apply to that guild or withdraw an
 * application. setData fills the row's labels and picks which of the two buttons shows from
 * DataCenter's apply records. Every row listens for apply and cancel results and recomputes its
 * own buttons, so all visible rows update after a request.
 */
using UnityEngine;
using Cmd;

public class GuildItemAreaLogic : MonoBehaviour {
    public GameObject ApplyBtn;
    public GameObject CancelApplyBtn;
    public GameObject ApplyBtnLabel;
    public GameObject CancelApplyBtnLabel;

    /// <summary>
    /// Starts as an empty response so clicks and events before setData read a default object
    /// instead of null.
    /// </summary>
    private Guild_Response m_Guild = new Guild_Response();

    /// <summary>
    /// Clicking the row asks GuildMG for one guild entry starting at this guild's guildidx.
    /// </summary>
    void OnClick()
    {
        Singleton<GuildMG>.Ins.LoadGuildListData(m_Guild.guildidx, 1);
    }

    void Awake()
    {
        Singleton<NotificationMG>.Ins.AddListener(AllEvent.Apply_Guild_Success, OnApplyGuildSuccess);
        Singleton<NotificationMG>.Ins.AddListener(AllEvent.Cancel_Apply_Guild, OnCancelApplyGuildSuccess);
        ApplyBtnLabel.GetComponent<UILabel>().text = Localization.instance.Get("Guild_Rank_107");
        CancelApplyBtnLabel.GetComponent<UILabel>().text = Localization.instance.Get("Guild_Rank_108");
    }

	// Use this for initialization
	void Start () {
        // Button handlers are wired in Start, after Awake has set the labels.
        UIEventListener.Get(ApplyBtn).onClick = OnApplyBtnClick;
        UIEventListener.Get(CancelApplyBtn).onClick = OnCancelApplyBtnClick;
	}

    void OnDestroy()
    {
        Singleton<NotificationMG>.Ins.RemoveListener(AllEvent.Apply_Guild_Success, OnApplyGuildSuccess);
        Singleton<NotificationMG>.Ins.RemoveListener(AllEvent.Cancel_Apply_Guild, OnCancelApplyGuildSuccess);
    }

    void OnApplyBtnClick(GameObject obj)
    {
        Singleton<GuildMG>.Ins.ApplyGuild(m_Guild.guildidx);
    }

    void OnCancelApplyBtnClick(GameObject obj)
    {
        Singleton<GuildMG>.Ins.CancelApplyGuild(m_Guild.guildidx);
    }


    private void OnApplyGuildSuccess()
    {
        // The event carries no guild id, so each row rereads its own apply state; Apply shows only
        // when no application to this guild exists.
        setApplyBtnState(!Singleton<DataCenter>.Ins.m_GuildData.ifHasApplyGuild(m_Guild.guildidx));
    }

    private void OnCancelApplyGuildSuccess()
    {
        setApplyBtnState(!Singleton<DataCenter>.Ins.m_GuildData.ifHasApplyGuild(m_Guild.guildidx));
    }

    /// <summary>
    /// Shows exactly one of the two buttons; a missing button is skipped.
    /// </summary>
    private void setApplyBtnState(bool canApply)
    {
        if (ApplyBtn != null)
        {
            ApplyBtn.SetActive(canApply);
        }
        if (CancelApplyBtn != null)
        {
            CancelApplyBtn.SetActive(!canApply);
        }
    }

    public void setData(Guild_Response data)
    {
        m_Guild = data;
        UnityUtility.SetChildObjectValue(this.gameObject, "RankText", m_Guild.guildrank.ToString());
        UnityUtility.SetChildObjectValue(this.gameObject, "GuildNameText", m_Guild.guildname);
        UnityUtility.SetChildObjectValue(this.gameObject, "ChairmanText", m_Guild.chairmanname);
        UnityUtility.SetChildObjectValue(this.gameObject, "LevelText", m_Guild.guildlv.ToString());
        // The member label is current count over the level's limit, e.g. 12 members at a limit of
        // 30 show "12/30".
        int count = Singleton<DataCenter>.Ins.m_GuildData.getMaxMemberLimitByLv(m_Guild.guildlv);
        UnityUtility.SetChildObjectValue(this.gameObject, "ManCountText", m_Guild.memnum.ToString() + "/" + count.ToString());
        setApplyState(!Singleton<DataCenter>.Ins.m_GuildData.ifHasApplyGuild(m_Guild.guildidx));
    }

    public void setApplyState(bool canApply)
    {
        setApplyBtnState(canApply);
    }
}
