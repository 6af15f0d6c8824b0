/*
 * Lists the player's friend interaction log in a recycled scroll view. Awake subscribes to
 * Friend_Load_Log_Success and asks the friend controller to load the log. refreshReportData stores
 * the delivered list, then either builds the scroll rows or shows the Notice object. The draggable
 * panel calls ScrollItemDataChange to fill whichever row is showing a given data index with the
 * entry's local time and a sentence from GetReportText. FightRecordLabel, BackBtn, ReportNode,
 * Notice and the panel fields come from the BattleReportPanelLogic base.
 */
using UnityEngine;
using Cmd;

public class FriendReportPanelLogic : BattleReportPanelLogic 
{
    FriendLog_List m_reportList;
    public FriendReportPanelLogic()
    {
    }

    void Awake()
    {
        // The listener is added before LoadFriendLog is called, so the reply has a handler
        // whenever it arrives.
        Singleton<NotificationMG>.Ins.AddListener<FriendLog_List>(AllEvent.Friend_Load_Log_Success, refreshReportData);
        Singleton<GlobalMG>.Ins.m_FriendController.LoadFriendLog();
    }

    void Start()
    {
        FightRecordLabel.text = Localization.Localize("Friend_020");
        NoFightRecordLabel.text = Localization.Localize("prefabs_31_02");
        UIEventListener.Get(BackBtn).onClick = OnBackBtnCLick;
    }

    void OnDestroy()
    {
        // This removes the listener added in Awake.
        Singleton<NotificationMG>.Ins.RemoveListener<FriendLog_List>(AllEvent.Friend_Load_Log_Success, refreshReportData);
    }

    protected virtual void InitScorllView()
    {
        m_DraggablePanel = GetComponentInChildren<UIDraggablePanelEx>();
        m_ReportItemPrefab = Singleton<InputOutputMG>.Ins.LoadResource("Prefab/UI/Coliseum/BattleReportItem");

        //Initiate items in draggable panel
        for (int i = 0; i < 6; i++)
        {
            GameObject item = NGUITools.AddChild(ReportNode, m_ReportItemPrefab);
            m_DraggablePanel.AddChildGameObject(item);
            m_DraggablePanel.SetItemDataUpdate(ScrollItemDataChange);
        }

        UpdateAllItems();
    }

    protected virtual void ScrollItemDataChange(GameObject go, int iObjectIndex, int iDataIndex)
    {
        // iDataIndex indexes log_list directly, so it stays valid only while it is below
        // log_list.Count, which UpdateAllItems sets as ItemMaxCount.
        FriendLog log = m_reportList.log_list[iDataIndex];
        string time = UnityUtility.GetSerTimeToLocalTimeStringNotSeconds(log.time);

        UILabel label = go.GetComponent<BattleReportItemLogic>().TimeLabel;
        label.text = time;

        go.GetComponent<BattleReportItemLogic>().DescLabel.text = GetReportText(log);
    }

    protected virtual void UpdateAllItems()
    {
        GameObject draw = null;
        m_DraggablePanel.gameObject.SetActive(true);
        UnityUtility.ResetScrollListView(ReportNode, draw);

        if (m_DraggablePanel != null)
        {
            // For example, with 14 log entries the six rows are scrolled across 14 data indices.
            m_DraggablePanel.ItemMaxCount = m_reportList.log_list.Count;
            m_DraggablePanel.UpdateAllItems(true);
            m_DraggablePanel.ResetPosition();
        }
    }

    void OnBackBtnCLick(GameObject go)
    {
        Destroy(this.gameObject);
    }

    public void setReportData(FriendLog_List _reportList)
    {
        m_reportList = _reportList;
    }

    /// <summary>
    /// A null or empty list shows the empty-record notice instead of building the scroll view.
    /// </summary>
    void refreshReportData(FriendLog_List _reportList)
    {
        setReportData(_reportList);

        if (m_reportList != null && m_reportList.log_list.Count > 0)
        {
            InitScorllView();
        }
        else
        {
            Notice.SetActive(true);
        }
    }

    string GetReportText(FriendLog data)
    {
        string text = string.Empty;
        // For types 1, 3 and 2, one of two keys is chosen: a sender key formatted with to_name
        // when the player sent the action, otherwise a receiver key formatted with from_name. Any
        // other type returns an empty string.
        switch (data.type)
        {
            case 1:
                if (data.from == Singleton<DataCenter>.Ins.m_PlayerData.PlayerId)
                {
                    text = string.Format(Localization.instance.Get("Friend_008"), data.to_name);
                }
                else
                {
                    text = string.Format(Localization.instance.Get("Friend_009"), data.from_name);
                }
                break;

            case 3:
                if (data.from == Singleton<DataCenter>.Ins.m_PlayerData.PlayerId)
                {
                    text = string.Format(Localization.instance.Get("Friend_015"), data.to_name);
                }
                else
                {
                    text = string.Format(Localization.instance.Get("Friend_010"), data.from_name);
                }
                break;

            case 2:
                if (data.from == Singleton<DataCenter>.Ins.m_PlayerData.PlayerId)
                {
                    // Type 2 also branches on val. Only 0 and 1 have texts, and any other val
                    // leaves the string empty.
                    if (data.val == 0)
                    {
                        text = string.Format(Localization.instance.Get("Friend_017"), data.to_name);
                    }
                    else if (data.val == 1)
                    {
                        text = string.Format(Localization.instance.Get("Friend_016"), data.to_name);
                    }
                }
                else
                {
                    if (data.val == 0)
                    {
                        text = string.Format(Localization.instance.Get("Friend_012"), data.from_name);
                    }
                    else if (data.val == 1)
                    {
                        text = string.Format(Localization.instance.Get("Friend_011"), data.from_name);
                    }
                }
                break;

            default:
                break;
        }

        return text;
    }
}
