/*
 * Drives a guild hall panel with four tabs (members, log, join applications, guild ranking) that
 * share one recycling scroll panel, and shows the guild level, experience bar and reward marker.
 * Each tab handler clears the scroll panel, resets the paging cursors, sets M_LoadType and asks
 * GuildMG for data. Results arrive as NotificationMG events, and a handler builds the scroll items
 * only when M_LoadType still names its tab. The scroll panel keeps PrefabItemNums item objects and
 * rebinds them through ScrollItemDataChange as it scrolls. Dragging past the top asks for the next
 * page of log or ranking rows.
 */
using UnityEngine;
using System.Collections.Generic;
using Cmd;


/// <summary>
/// Listeners are added in Awake and removed in OnDestroy; any new event must be added to both lists
/// with the same delegate, or a destroyed panel keeps receiving callbacks.
/// </summary>
public class GuildHallPanelLogic : MonoBehaviour
{
    public UILabel TitleLabel;
    public UILabel Label;
    public UILabel LevelNode;
    public UISlider LevelProgress;
    public UILabel LevelProgressLabel;
    public GameObject RewardBtn;
    public GameObject RewardBtnEffect;
    public GameObject LeftGridLayer;
    public GameObject MemberCheckBox;
    public GameObject LogCheckBox;
    public GameObject CheckCheckBox;
    public GameObject RankCheckBox;
	
	public GameObject MemberCheckBoxRedPoint;
	public GameObject LogCheckBoxRedPoint;
	public GameObject CheckCheckBoxRedPoint;
	public GameObject RankCheckBoxRedPoint;
	
	public GameObject MemberRightNode;
	public GameObject LogRightNode;
	public GameObject CheckRightNode;
	public GameObject RankRightNode;
	public GameObject IgnoreAllApplyBtn;
	public GameObject PostOfferBtn;
	public GameObject DragPanel;
	public GameObject BackBtn;
	public GameObject RuleBtn;
	public GameObject ExitGuildBtn;
	public GameObject CheckShowLabel;

    /// <summary>
    /// Number of item objects created per tab; the scroll panel reuses them for any number of rows.
    /// </summary>
    int PrefabItemNums = 6;
	private UIDraggablePanelEx m_DragPanelEx;
    /// <summary>
    /// Selects the active tab; response handlers compare against it and drop results meant for
    /// another tab.
    /// </summary>
    private EGuildHallLoadType M_LoadType;
	private List<GuildMemberData> m_MemberList = null;
	private List<GuildLog_Response> M_LogList = null;
	private List<GuildApplyData> m_ApplyList = null;
	private List<Guild_Response> m_GuildList = null;

    /// <summary>
    /// Paging cursor for the ranking list, set to the size of the last accepted response.
    /// </summary>
    private int currentLoadGuildListIndex = 0;
    private int currentLoadGuildListCount = 10;

    /// <summary>
    /// Paging cursor for the log list: the size of the last log response, which holds every row so far.
    /// </summary>
    private int currentLoadLogListIndex = 0;
    private int currentLoadLogListCount = 10;

	void Awake()
	{
        Singleton<NotificationMG>.Ins.AddListener<List<GuildMemberData>>(AllEvent.Load_Guild_Member_List_Success, LoadGuildMemberSuccess);
        Singleton<NotificationMG>.Ins.AddListener<List<GuildApplyData>>(AllEvent.Load_Guild_Check_Success, LoadGuildApplySuccess);
        Singleton<NotificationMG>.Ins.AddListener<List<Guild_Response>>(AllEvent.Load_Guild_Success, LoadGuildRankSuccess);
        Singleton<NotificationMG>.Ins.AddListener<List<GuildLog_Response>>(AllEvent.Load_Log_Success, LoadGuildLogSuccess);
        Singleton<NotificationMG>.Ins.AddListener<int>(AllEvent.Check_Guild_Success, CheckGuildSuccess);
        Singleton<NotificationMG>.Ins.AddListener<int>(AllEvent.Check_Guild_Wrong, CheckGuildWrong);
        Singleton<NotificationMG>.Ins.AddListener(AllEvent.Exit_Guild_Success, OnExitGuildSuccess);
        Singleton<NotificationMG>.Ins.AddListener(AllEvent.Relegate_Guild_Member_Success, updateGuildMemberSuccess);
        Singleton<NotificationMG>.Ins.AddListener(AllEvent.Elevate_Guild_Member_Success, updateGuildMemberSuccess);
        Singleton<NotificationMG>.Ins.AddListener(AllEvent.Dismiss_Guild_Member_Success, updateGuildMemberSuccess);
        Singleton<NotificationMG>.Ins.AddListener<int>(AllEvent.Get_Contribution_Reward_Success, setRewardBtnState);
        Singleton<NotificationMG>.Ins.AddListener(AllEvent.Guild_Contribution_Update, UpdateGuildContribution);
	    Singleton<NotificationMG>.Ins.AddListener(AllEvent.Guild_Notify, RedPointShowFunc);

        UIEventListener.Get(RewardBtn).onClick = OnRewardBtnClick;
        UIEventListener.Get(BackBtn).onClick = OnBackBtnClick;
        UIEventListener.Get(RuleBtn).onClick = OnRuleBtnClick;
        UIEventListener.Get(ExitGuildBtn).onClick = OnExitGuildBtnClick;
        UIEventListener.Get(PostOfferBtn).onClick = OnPostOfferBtnClick;
        UIEventListener.Get(IgnoreAllApplyBtn).onClick = OnIgnoreAllApplyBtnClick;
		
		// setText runs first because it calls UpdateGuildContribution, so the level, title and
		// progress bar are filled before the panel shows.
		setText();
		setRewardBtnState();
	    // This sets PostOfferBtn by the MemberApproval power, but Start runs after Awake and sets
	    // that button again by guild post, so the Start rule is the one that holds.
	    setCheckPowerState();
        RedPointShowFunc();
        m_DragPanelEx = DragPanel.GetComponent<UIDraggablePanelEx>();
	}

    void Start()
    {
        if (Singleton<DataCenter>.Ins.m_GuildData.myGuildInfo.guildpost != (int)EGuildPowerType.Normal)
        {
            PostOfferBtn.SetActive(true);
        }
        else
        {
            PostOfferBtn.SetActive(false);
        }
    }

    void OnDestroy()
	{
        Singleton<NotificationMG>.Ins.RemoveListener<List<GuildMemberData>>(AllEvent.Load_Guild_Member_List_Success, LoadGuildMemberSuccess);
        Singleton<NotificationMG>.Ins.RemoveListener<List<GuildApplyData>>(AllEvent.Load_Guild_Check_Success, LoadGuildApplySuccess);
        Singleton<NotificationMG>.Ins.RemoveListener<List<Guild_Response>>(AllEvent.Load_Guild_Success, LoadGuildRankSuccess);
        Singleton<NotificationMG>.Ins.RemoveListener<List<GuildLog_Response>>(AllEvent.Load_Log_Success, LoadGuildLogSuccess);
        Singleton<NotificationMG>.Ins.RemoveListener<int>(AllEvent.Check_Guild_Success, CheckGuildSuccess);
        Singleton<NotificationMG>.Ins.RemoveListener<int>(AllEvent.Check_Guild_Wrong, CheckGuildWrong);
        Singleton<NotificationMG>.Ins.RemoveListener(AllEvent.Exit_Guild_Success, OnExitGuildSuccess);
        Singleton<NotificationMG>.Ins.RemoveListener(AllEvent.Relegate_Guild_Member_Success, updateGuildMemberSuccess);
        Singleton<NotificationMG>.Ins.RemoveListener(AllEvent.Elevate_Guild_Member_Success, updateGuildMemberSuccess);
        Singleton<NotificationMG>.Ins.RemoveListener(AllEvent.Dismiss_Guild_Member_Success, updateGuildMemberSuccess);
        Singleton<NotificationMG>.Ins.RemoveListener<int>(AllEvent.Get_Contribution_Reward_Success, setRewardBtnState);
        Singleton<NotificationMG>.Ins.RemoveListener(AllEvent.Guild_Contribution_Update, UpdateGuildContribution);
        Singleton<NotificationMG>.Ins.RemoveListener(AllEvent.Guild_Notify, RedPointShowFunc);
        // Clears the cached guild list in DataCenter so the next panel starts its ranking from an
        // empty list.
        Singleton<DataCenter>.Ins.m_GuildData.clearTotalGuildListData();
	}
	
	private void LoadGuildMemberSuccess(List<GuildMemberData> response)
	{
		// The list is stored even when another tab is active; items are only built while the
		// member tab is current.
		m_MemberList = response;
		if(M_LoadType != EGuildHallLoadType.LoadMember)
		{
			return;
		}
		
		// Items are added without checking for existing ones; this relies on OnMemberActivate
		// clearing the panel before it sends the request.
		GameObject templateObj = Singleton<InputOutputMG>.Ins.LoadResource("Prefab/UI/Guild/GuildMemberItem");
		for (int i = 0; i < PrefabItemNums; i++)
		{
            GameObject go = NGUITools.AddChild(DragPanel, templateObj);
			m_DragPanelEx.AddChildGameObject(go);
		}
        m_DragPanelEx.SetItemDataUpdate(ScrollItemDataChange);
		UnityUtility.ResetScrollListView(DragPanel, DragPanel);
		UpdateAllItems();
	}
    //加载公会日志
    private void LoadGuildLogSuccess(List<GuildLog_Response> response)
    {
        // A null log response leaves the previous rows and cursor untouched.
        if (response == null)
        {
            return;
        }
        if (M_LoadType != EGuildHallLoadType.LoadLog)
        {
            return;
        }
        // The response holds every row loaded so far, so the next page starts at its size, e.g.
        // two pages of 10 give an index of 20 for the next request.
        currentLoadLogListIndex = response.Count;
        M_LogList = response;
        // Items are built only on the first page; later pages reuse the same objects and only the
        // row count grows.
        if (m_DragPanelEx.GetChildObject(0) == null)
        {
            GameObject templateObj = Singleton<InputOutputMG>.Ins.LoadResource("Prefab/UI/Guild/GuildLogItem");
            for (int i = 0; i < PrefabItemNums; i++)
            {
                GameObject go = NGUITools.AddChild(DragPanel, templateObj);
                m_DragPanelEx.AddChildGameObject(go);
            }
            m_DragPanelEx.SetItemDataUpdate(ScrollItemDataChange);
            UnityUtility.ResetScrollListView(DragPanel, DragPanel);
        }
        // Hooks paging: dragging past the top calls ScrollDragUpTop, which requests rows from
        // currentLoadLogListIndex.
        m_DragPanelEx.SetDragUpTopDelegate(ScrollDragUpTop);
        UpdateAllItems();
    }
    //加载公会申请列表
    private void LoadGuildApplySuccess(List<GuildApplyData> response)
    {
        m_ApplyList = response;
        if (M_LoadType != EGuildHallLoadType.LoadCheck)
        {
            return;
        }
        GameObject templateObj = Singleton<InputOutputMG>.Ins.LoadResource("Prefab/UI/Guild/GuildApplyItemArea");
        for (int i = 0; i < PrefabItemNums; i++)
        {
            GameObject go = NGUITools.AddChild(DragPanel, templateObj);
            m_DragPanelEx.AddChildGameObject(go);
        }
        m_DragPanelEx.SetItemDataUpdate(ScrollItemDataChange);
        UnityUtility.ResetScrollListView(DragPanel, DragPanel);
        UpdateAllItems();
    }
    //加载公会排行榜信息
    private void LoadGuildRankSuccess(List<Guild_Response> response)
    {
        // A response no longer than the cursor holds no new rows and is ignored, e.g. cursor 20
        // and a 20-row response; this check comes before the tab check.
        if (response.Count <= currentLoadGuildListIndex)
        {
            return;
        }
        if (M_LoadType != EGuildHallLoadType.LoadRank)
        {
            return;
        }
        // The response is taken as the full list so far; the cursor then becomes its size.
        currentLoadGuildListIndex = response.Count;
        m_GuildList = response;
        // Unlike the log handler, the scroll view is reset on every accepted page, not only when
        // the items are first built.
        UnityUtility.ResetScrollListView(DragPanel, DragPanel);
        if (m_DragPanelEx.GetChildObject(0) == null)
        {
            GameObject templateObj = Singleton<InputOutputMG>.Ins.LoadResource("Prefab/UI/Guild/GuildHallItemArea");
            for (int i = 0; i < PrefabItemNums; i++)
            {
                GameObject go = NGUITools.AddChild(DragPanel, templateObj);
                m_DragPanelEx.AddChildGameObject(go);
            }
            m_DragPanelEx.SetItemDataUpdate(ScrollItemDataChange);
        }
        m_DragPanelEx.SetDragUpTopDelegate(ScrollDragUpTop);
        UpdateAllItems();
    }
    
    /// <summary>
    /// Called when the list is dragged past its top; only the log and ranking tabs page, each
    /// asking for the next currentLoad...Count rows from its cursor.
    /// </summary>
    private void ScrollDragUpTop()
    {
        switch (M_LoadType)
        {
            case EGuildHallLoadType.LoadMember:
                break;
            case EGuildHallLoadType.LoadLog:
                Singleton<GuildMG>.Ins.LoadGuildLogListData(currentLoadLogListIndex, currentLoadLogListCount);
                break;
            case EGuildHallLoadType.LoadCheck:
                break;
            case EGuildHallLoadType.LoadRank:
                Singleton<GuildMG>.Ins.LoadGuildListData(currentLoadGuildListIndex, currentLoadGuildListCount);
                break;
            default:
                break;
        }   
    }
    //接收公会申请回复事件
    private void CheckGuildSuccess(int deal)
    {
        // The list is reread from DataCenter instead of being taken from the event, so the rows
        // match the stored data after an approval.
        m_ApplyList = Singleton<DataCenter>.Ins.m_GuildData.guildApplyList;
        UpdateAllItems();
        // The deal value picks the alert: Agree shows message 210100141, any other value shows
        // 210100142.
        if (deal == (int)EGuildApplyOperateType.Agree)
        {
            BaseMonoMG<AlertMsgData>.Ins.addPopGameAlert(ProvisoAlertType.kProvisoNoneAlert, GameAlertType.kPopNormal, MsgAlertType.kNone, new CombatEventData(210100141), null, null);
        }
        else
        {
            BaseMonoMG<AlertMsgData>.Ins.addPopGameAlert(ProvisoAlertType.kProvisoNoneAlert, GameAlertType.kPopNormal, MsgAlertType.kNone, new CombatEventData(210100142), null, null);
        }
        // Reloads the player's guild data after an approval, whether it succeeded here or failed
        // in CheckGuildWrong.
        Singleton<GuildMG>.Ins.LoadRoleGuildData();
    }
    //处理公会申请审批失败事件
    private void CheckGuildWrong(int deal)
    {
        m_ApplyList = Singleton<DataCenter>.Ins.m_GuildData.guildApplyList;
        UpdateAllItems();
        Singleton<GuildMG>.Ins.LoadRoleGuildData();
    }
    //退出公会成功
    private void OnExitGuildSuccess()
    {
        UiFactory.Ins.UnshowUI(this.gameObject);
    }
    //升降职或者开除公会成员制成功
    private void updateGuildMemberSuccess()
    {
        // Promotions, demotions and dismissals only need a redraw while the member tab is open.
        if (M_LoadType != EGuildHallLoadType.LoadMember)
        {
            return;
        }
        UpdateAllItems();
    }
    
    /// <summary>
    /// Called by the scroll panel to bind a reused item object to row iInDataIndex of the active
    /// tab's list; the item component type must match the prefab built for that tab.
    /// </summary>
    private void ScrollItemDataChange(GameObject go, int iObjectIndex, int iInDataIndex)
    {
        switch (M_LoadType)
        {
            case EGuildHallLoadType.LoadMember:
                {
                    go.GetComponent<GuildMemberItemLogic>().setData(m_MemberList[iInDataIndex]);
                    break;
                }
            case EGuildHallLoadType.LoadLog:
                {
                    go.GetComponent<GuildLogItemLogic>().setData(M_LogList[iInDataIndex]);
                    break;
                }
            case EGuildHallLoadType.LoadCheck:
                {
                    go.GetComponent<GuildApplyItemAreaLogic>().setData(m_ApplyList[iInDataIndex]);
                    break;
                }
            case EGuildHallLoadType.LoadRank:
                {
                    go.GetComponent<GuildItemAreaLogic>().setData(m_GuildList[iInDataIndex]);
                    break;
                }
            default:
                break;
        }
    }
    /// <summary>
    /// Gives the scroll panel the row count of the active tab; a null list, the None type or any
    /// other type gives 0.
    /// </summary>
    private void UpdateAllItems()
    {
        int iListCount = 0;
        switch (M_LoadType)
        {
            case EGuildHallLoadType.LoadMember:
                {
                    if (m_MemberList != null)
                    {
                        iListCount = m_MemberList.Count;
                    }
                    break;
                }
            case EGuildHallLoadType.LoadLog:
                {
                    if (M_LogList != null)
                    {
                        iListCount = M_LogList.Count;
                    }
                    break;
                }
            case EGuildHallLoadType.LoadCheck:
                {
                    if (m_ApplyList != null)
                    {
                        iListCount = m_ApplyList.Count;
                    }
                    // On the application tab the empty-state label shows only when there are no
                    // applications.
                    if (iListCount > 0)
                    {
                        CheckShowLabel.SetActive(false);
                    }
                    else
                    {
                        CheckShowLabel.SetActive(true);
                    }
                    break;
                }
            case EGuildHallLoadType.LoadRank:
                {
                    if (m_GuildList != null)
                    {
                        iListCount = m_GuildList.Count;
                    }
                    break;
                }
            default:
                break;
        }
        // m_DragPanelEx is null until the end of Awake, and setText and the other calls before it
        // do not reach this method, so the check covers that window.
        if (m_DragPanelEx != null)
        {
            m_DragPanelEx.ItemMaxCount = iListCount;
            m_DragPanelEx.UpdateAllItems();
        }

    }
    /// <summary>
    /// Empties the scroll panel before a tab switch: the panel's own child registry and the child
    /// objects are both removed.
    /// </summary>
    private void ClearAllItemDragPanel()
    {
        m_DragPanelEx.removeAllChild();
        deleteAllChild(DragPanel);
        // The type is set to None before UpdateAllItems so the count becomes 0 and no item is
        // bound to the previous tab's list.
        M_LoadType = EGuildHallLoadType.None;
        UpdateAllItems();
    }

    /// <summary>
    /// Resets both paging cursors so a newly opened log or ranking tab starts at row 0.
    /// </summary>
    private void ClearData()
    {
        currentLoadGuildListIndex = 0;
        currentLoadLogListIndex = 0;
    }

    /// <summary>
    /// Hides all four column-header nodes and the empty-state label; each tab handler then shows
    /// its own header.
    /// </summary>
    private void InitialRightNode()
    {
        MemberRightNode.SetActive(false);
        LogRightNode.SetActive(false);
        CheckRightNode.SetActive(false);
        RankRightNode.SetActive(false);
        CheckShowLabel.SetActive(false);
    }

    private void setRightDragPanelPos()
    {
        // The application tab uses its own clip rectangle; every other tab shares the same one.
        if (M_LoadType != EGuildHallLoadType.LoadCheck)
        {
            m_DragPanelEx.setPanelClipRange(new Vector4(0, -138, 550, 362));
        }
        else
        {
            m_DragPanelEx.setPanelClipRange(new Vector4(0, -105 , 550, 300));
        }
    }


    private void deleteAllChild(GameObject parentObj)
    {
        if (parentObj == null)
        {
            return;
        }
        // childCount is read once; Unity's Object.Destroy is delayed until the end of the frame,
        // so GetChild(i) keeps valid indices during the loop.
        int ilength = parentObj.transform.childCount;
        for (int i = 0; i < ilength; i++)
        {
            GameObject subObj = parentObj.transform.GetChild(i).gameObject;
            GameObject.Destroy(subObj);
        }
    }

    private void setText()
    {
        UpdateGuildContribution();
        UnityUtility.SetChildObjectValue(MemberCheckBox, "Label", Localization.instance.Get("Guild_Member_103"));
        UnityUtility.SetChildObjectValue(MemberRightNode, "PlayerName", Localization.instance.Get("Guild_Member_104"));
        UnityUtility.SetChildObjectValue(MemberRightNode, "Position", Localization.instance.Get("Guild_Member_105"));
        UnityUtility.SetChildObjectValue(MemberRightNode, "State", Localization.instance.Get("Guild_Member_106"));
        UnityUtility.SetChildObjectValue(MemberRightNode, "TodayContribution", Localization.instance.Get("Guild_Member_107"));

        UnityUtility.SetChildObjectValue(LogCheckBox, "Label", Localization.instance.Get("Guild_Report_101"));
        UnityUtility.SetChildObjectValue(LogRightNode, "Time", Localization.instance.Get("Guild_Report_102"));
        UnityUtility.SetChildObjectValue(LogRightNode, "Event", Localization.instance.Get("Guild_Report_103"));

        UnityUtility.SetChildObjectValue(CheckCheckBox, "Label", Localization.instance.Get("Guild_Check_101"));
        UnityUtility.SetChildObjectValue(CheckRightNode, "MemberName", Localization.instance.Get("Guild_Check_102"));
        UnityUtility.SetChildObjectValue(CheckRightNode, "Level", Localization.instance.Get("Guild_Main_108"));
        UnityUtility.SetChildObjectValue(CheckRightNode, "FightPoint", Localization.instance.Get("Guild_Check_103"));
        UnityUtility.SetChildObjectValue(CheckRightNode, "Check", Localization.instance.Get("Guild_Check_101"));
        UnityUtility.SetChildObjectValue(IgnoreAllApplyBtn, "Label", Localization.instance.Get("Guild_Check_107"));
        UnityUtility.SetChildObjectValue(PostOfferBtn, "Label", Localization.instance.Get("Guild_Check_108"));

        UnityUtility.SetChildObjectValue(RankCheckBox, "Label", Localization.instance.Get("Guild_Rank_101"));
        UnityUtility.SetChildObjectValue(RankRightNode, "Rank", Localization.instance.Get("Guild_Rank_102"));
        UnityUtility.SetChildObjectValue(RankRightNode, "GuildName", Localization.instance.Get("Guild_Rank_103"));
        UnityUtility.SetChildObjectValue(RankRightNode, "ChairMan", Localization.instance.Get("Guild_Rank_104"));
        UnityUtility.SetChildObjectValue(RankRightNode, "GuildLevel", Localization.instance.Get("Guild_Rank_105"));
        UnityUtility.SetChildObjectValue(RankRightNode, "MemberNum", Localization.instance.Get("Guild_Rank_106"));
        
        UnityUtility.SetChildObjectValue(RuleBtn, "Label", Localization.instance.Get("Guild_Boss_105"));
        UnityUtility.SetChildObjectValue(ExitGuildBtn, "Label", Localization.instance.Get("Guild_Main_110"));
        CheckShowLabel.GetComponent<UILabel>().text = Localization.instance.Get("Guild_Check_109");
    }

    /// <summary>
    /// The unused int parameter lets this method serve as the Get_Contribution_Reward_Success
    /// handler and also be called with no argument.
    /// </summary>
    private void setRewardBtnState(int awardId = 0)
    {
        // The reward effect follows DataCenter's red-point rule for contribution rewards, not the
        // awardId passed in.
        bool bIfShow = Singleton<DataCenter>.Ins.m_GuildData.IsGuildContributionRewardRedShow();
        RewardBtnEffect.SetActive(bIfShow);
    }

    /// <summary>
    /// 设置审批相关按钮的显示状态
    /// </summary>
    private void setCheckPowerState()
    {
        if(Singleton<DataCenter>.Ins.m_GuildData.IfHasPowerByPowerType(EGuildPowerType.MemberApproval))
        {
            IgnoreAllApplyBtn.SetActive(true);
            PostOfferBtn.SetActive(true);
        }
        else
        {
            IgnoreAllApplyBtn.SetActive(false);
            PostOfferBtn.SetActive(false);
        }
    }

    //设置公会等级和经验进度
    private void UpdateGuildContribution()
    {
        // The config key is 380000000 plus the guild level, e.g. level 3 reads entry 380000003.
        Guild_Response guildInfo = Singleton<DataCenter>.Ins.m_GuildData.getMyGuildDetailInfo();
        UnionMainConfig guildLevelUpConfig = Singleton<ConfigMG>.Ins.m_UnionMainTable.GetConfigByKey(380000000 + guildInfo.guildlv);    //要升级的配置
        TitleLabel.text = Localization.instance.Get("Guild_Main_101");
        LevelNode.text = guildInfo.guildlv.ToString();
        // UnionExp of -1 makes the bar full and shows the Guild_102 text in place of numbers.
        if (guildLevelUpConfig.UnionExp == -1)
        {
            LevelProgress.sliderValue = 1.0f;
            LevelProgressLabel.text = Localization.instance.Get("Guild_102");
            return;
        }
        // Progress is experience over the level's UnionExp, e.g. 150 of 600 gives a bar at 0.25
        // and the text "150/600".
        LevelProgress.sliderValue = (float)guildInfo.guildexp / (float)guildLevelUpConfig.UnionExp;
        LevelProgressLabel.text = guildInfo.guildexp + "/" + guildLevelUpConfig.UnionExp;
    }

    /// <summary>
    /// 红点显示
    /// </summary>
    private void RedPointShowFunc()
    {
        bool isAppliRedShow = Singleton<DataCenter>.Ins.m_GuildData.IsGuildHallApplyRedShow();
        CheckCheckBoxRedPoint.SetActive(isAppliRedShow);
    }

    public void setData()
    {
       
    }

    //打开公会贡献奖励界面
    private void OnRewardBtnClick(GameObject obj)
    {
        UiFactory.Ins.ShowModalUI(UiPrefabName.GuildContributionRewardPanel);
    }

    private void OnBackBtnClick(GameObject obj)
    {
        UiFactory.Ins.UnshowUI(this.gameObject);
    }

    private void OnRuleBtnClick(GameObject obj)
    {
        UiFactory.Ins.ShowModalUI(UiPrefabName.GuildRulePanel);
    }

    private void OnExitGuildBtnClick(GameObject obj)
    {
        Singleton<GuildMG>.Ins.ExitGuild();
    }

    private void OnIgnoreAllApplyBtnClick(GameObject obj)
    {
        // Gathers the uid of every loaded application and sends them in one ignore request.
        List<int> guildUidList = new List<int>();
        foreach (GuildApplyData apply in m_ApplyList)
        {
            guildUidList.Add(apply.uid);
        }
        Singleton<GuildMG>.Ins.IgnoreAllGuildApply(guildUidList);
    }

    private void OnPostOfferBtnClick(GameObject obj)
    {
        UiFactory.Ins.ShowModalUI(UiPrefabName.GuildPostOfferPanel);
    }

    private void OnMemberActivate(bool isActivate)
    {
        // The handler acts only when its tab becomes active; the call for deactivation is ignored.
        if (!isActivate)
        {
            return;
        }
        ClearAllItemDragPanel();
        ClearData();
        InitialRightNode();
        // M_LoadType is set before the request so the response handler accepts the data for this
        // tab.
        M_LoadType = EGuildHallLoadType.LoadMember;
        setRightDragPanelPos();
        MemberRightNode.SetActive(true);
        Singleton<GuildMG>.Ins.LoadGuildMemberListData(Singleton<DataCenter>.Ins.m_GuildData.guildId);
    }
    private void OnLogActivate(bool isActivate)
    {
        if (!isActivate)
        {
            return;
        }
        ClearAllItemDragPanel();
        ClearData();
        InitialRightNode();
        // The stored log is cleared because each log response holds every row so far; without this
        // the first page would include the rows from an earlier visit.
        Singleton<DataCenter>.Ins.m_GuildData.clearTotalLogListData();
        M_LoadType = EGuildHallLoadType.LoadLog;
        setRightDragPanelPos();
        LogRightNode.SetActive(true);
        // Both cursors are 0 after ClearData, so this asks for the first currentLoadLogListCount
        // rows.
        Singleton<GuildMG>.Ins.LoadGuildLogListData(currentLoadLogListIndex, currentLoadLogListCount);
    }
    private void OnCheckActivate(bool isActivate)
    {
        if (!isActivate)
        {
            return;
        }
        ClearAllItemDragPanel();
        ClearData();
        InitialRightNode();
        M_LoadType = EGuildHallLoadType.LoadCheck;
        setRightDragPanelPos();
        CheckRightNode.SetActive(true);
        Singleton<GuildMG>.Ins.LoadGuildApplyListData();
        //清空红点显示数据
        Singleton<DataCenter>.Ins.m_GuildData.GuildRedPointNotify(GuildNotifyType.Apply, false);
    }
    private void OnRankActivate(bool isActivate)
    {
        if (!isActivate)
        {
            return;
        }
        ClearAllItemDragPanel();
        ClearData();
        InitialRightNode();
        M_LoadType = EGuildHallLoadType.LoadRank;
        setRightDragPanelPos();
        RankRightNode.SetActive(true);
        Singleton<GuildMG>.Ins.LoadGuildListData(currentLoadGuildListIndex, currentLoadGuildListCount);
    }
}
