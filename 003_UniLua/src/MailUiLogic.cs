/*
 * Drives the mail panel. On Start it reads the log and mail lists kept in DataCenter and builds
 * one row for each log and each mail under LogItemLayer. It then selects the first mail and shows
 * its text and up to three award slots. Clicking a row moves the selection; the award button sends
 * a claim request for the selected mail, removes that row and its DataCenter entry, then selects
 * the next mail or shows the empty state. Mail that arrives while the panel is open comes through
 * the Mail_Item_Update notification, registered in Awake and removed in OnDestroy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class MailUiLogic : MonoBehaviour
{
    public GameObject LogItemLayer;
    public GameObject AwardItemLayer;
    public GameObject AwardBtn;
    public GameObject BackBtn;
    public GameObject InfoArea;
    public UILabel NoMailLabel;
    /// <summary>
    /// The emailidx of the row last passed to onItemClicked; the award button acts on it.
    /// </summary>
    private string _selectedEmailidx;
    private List<Cmd.Log_Response> mLogList = new List<Cmd.Log_Response>();
    private List<Cmd.Email_Response> mAwardList = new List<Cmd.Email_Response>();
    /// <summary>
    /// Award slot objects under AwardItemLayer for the mail being shown; they are destroyed and
    /// rebuilt each time a mail is shown.
    /// </summary>
    private List<GameObject> mAwardItemList = new List<GameObject>();
    /// <summary>
    /// Captured once, on the first refreshAward call and guarded by hasSet. Each later offset is
    /// computed from this value, not from the current position, so repeated shifts don't add up.
    /// </summary>
    private Vector3 oriAwardItemPos;
    /// <summary>
    /// Mail rows in the order they were added; a claimed row is removed from here and from
    /// DataCenter's mEmailItemList at the same index.
    /// </summary>
    private List<GameObject> mItemList = new List<GameObject>();
    private GameObject _currentSelectedMailItem;
    private bool hasSet = false;

    public UILabel mailContent;
    public UILabel mailPanelTitle;
    public UILabel mailContentTitle;
    public UILabel mailContentSender;
    public UILabel mailContentSenderLabel;
    public UILabel mailContentLabel;
    public UILabel mailContentTitleLabel;
    public UILabel mailGetButtonLabel;
    public UILabel noMailLabel;
    public UILabel MailTipsLabel;

    void Awake()
    {
        Singleton<NotificationMG>.Ins.AddListener<Cmd.Email_Response>( AllEvent.Mail_Item_Update, MailItemUpdate );
    }

    void OnDestroy()
    {
        Singleton<NotificationMG>.Ins.RemoveListener<Cmd.Email_Response>( AllEvent.Mail_Item_Update, MailItemUpdate );
    }

    void Start()
    {
        showNoMailLabel( false );
        UIEventListener.Get( BackBtn ).onClick = OnBackBtnClicked;
        UIEventListener.Get( AwardBtn ).onClick = OnAwardBtn;

        ItemDataInit();

        EventMG.SysEvent.PostEvent( SysEventType.UISys_EnableUI, PanelType.Log, EventHandleType.Immediately, EventHandleType.InUpdate );

        // 文本数据
        setPanelLabel();
    }

    private void setPanelLabel()
    {
        mailPanelTitle.text = Localization.instance.Get("prefabs_64_06");
        mailContentLabel.text = Localization.instance.Get("prefabs_64_01");
        mailContentSenderLabel.text = Localization.instance.Get("prefabs_64_02");
        mailContentTitleLabel.text = Localization.instance.Get("prefabs_64_03");
        mailGetButtonLabel.text = Localization.instance.Get("prefabs_64_04");
        noMailLabel.text = Localization.instance.Get("prefabs_64_05");
        MailTipsLabel.text = Localization.instance.Get("prefabs_64_07");
    }

    // 将从DataCenter得到的Log Item和Award Items分离
    private void ItemDataInit()
    {
        mLogList.Clear();
        mAwardList.Clear();
        mAwardItemList.Clear();

        for (int i = 0; i < Singleton<DataCenter>.Ins.mLogItemList.Count; ++i)
        {
            int templateidx = Singleton<DataCenter>.Ins.mLogItemList[i].templateidx;
            MailConfig config = Singleton<ConfigMG>.Ins.m_MailTable.GetConfigByKey(templateidx);

            // A log with no mail config, or a config whose Type is neither 1 nor 2, gets no row.
            if( config == null )
            {
                continue;
            }
            
            if( config.Type  == 1 )
            {
                mLogList.Add( Singleton<DataCenter>.Ins.mLogItemList[i] );
            }

            else if( config.Type == 2 )
            {
                mLogList.Add( Singleton<DataCenter>.Ins.mLogItemList[i] );
            }
        }

        // This is DataCenter's own list, not a copy, so later removals from mEmailItemList show up
        // here too.
        mAwardList = Singleton<DataCenter>.Ins.mEmailItemList;

        foreach (Cmd.Log_Response log in mLogList)
        {
            // Log rows and mail rows share the LogItemLayer grid.
            addLogItem(log);
        }

        AwardItemsInit();
    }

    // A log row names the player it tells of; its button asks that player to be a friend.
    private void addLogItem( Cmd.Log_Response log )
    {
        GameObject go = NGUITools.AddChild( LogItemLayer, Singleton<InputOutputMG>.Ins.LoadResource( "Prefab/UI/Mail/MailLogItem" ), true );
        go.GetComponent<MailLogItem>().nameLaber.text = log.name;
        go.GetComponent<MailLogItem>().FrinedUid = log.uid;
    }

    /// <summary>
    /// Deselects the previous row before selecting obj, so at most one row shows the highlight. It
    /// then fills the content area, enables the award button and records the row's emailidx for the
    /// award button. Code also calls it directly to select a row.
    /// </summary>
    private void onItemClicked(GameObject obj)
    {
        if (_currentSelectedMailItem != null)
        {
            _currentSelectedMailItem.GetComponent<MailEmailItem>().SetSelected(false);
        }

        _currentSelectedMailItem = obj;
        obj.GetComponent<MailEmailItem>().SetSelected(true);
        setContent( obj.GetComponent<MailEmailItem>().MailInfor );

        EnableAwardBtn( true );
        
        _selectedEmailidx = obj.GetComponent<MailEmailItem>().emailidx;
    }

    /// <summary>
    /// Also rebuilds the award slots from mailInfor.list, so that list must not be null.
    /// </summary>
    private void setContent( Cmd.Email_Response mailInfor )
    {
        mailContent.text = mailInfor.text;
        mailContentTitle.text = mailInfor.title;
        mailContentSender.text = mailInfor.sname;
        addAwardItem(mailInfor.list);
    }

    private void noMail()
    {
        showNoMailLabel(true);
        showInfoArea(false);
    }

    private void showNoMailLabel(bool showOrNot)
    {
        NoMailLabel.enabled = showOrNot;
    }

    private void showInfoArea(bool showOrNot)
    {
        InfoArea.SetActive(showOrNot);
    }

    /// <summary>
    /// Shows at most three award slots: the break after index 2 ends the loop, so five items give
    /// slots for indexes 0, 1 and 2. refreshAward still gets the full count.
    /// </summary>
    private void addAwardItem( List<Cmd.EmailItem_Response> itemlist )
    {
        deleteAllAwardItem();

        for (int i = 0; i < itemlist.Count; ++i)
        {
            setAwardItem(itemlist[i]);

            if (i >= 2) break;
        }

        refreshAward( itemlist.Count );
    }

    private void refreshAward(int ItemNum)
    {
        if (!hasSet)
        {
            oriAwardItemPos = AwardItemLayer.transform.localPosition;
            hasSet = true;
        }

        // With fewer than three items, the layer shifts right by half a cell for each missing
        // slot, centring the slots in the space for three. For example, cellWidth 100 and one item
        // gives x += 100 * 2 / 2 = 100; no items gives 150.
        if (ItemNum >= 3)
        {
            AwardItemLayer.transform.localPosition = oriAwardItemPos;
        }
        else
        {
            UIGrid grid = AwardItemLayer.GetComponent<UIGrid>();
            Vector3 tmpv = oriAwardItemPos;
            tmpv.x += (grid.cellWidth * (3 - ItemNum) / 2f);
            AwardItemLayer.transform.localPosition = tmpv;
        }

        // Destroy takes effect only at the end of the frame, so the layer is turned off here and
        // turned back on and repositioned 0.02 s later in refreshAwardGrid, once the old slots are
        // gone.
        AwardItemLayer.SetActive(false);
        Invoke("refreshAwardGrid", 0.02f);
    }

    private void refreshAwardGrid()
    {
        AwardItemLayer.SetActive(true);
        AwardItemLayer.GetComponent<UIGrid>().Reposition();
    }

    private void deleteAllAwardItem()
    {
        for (int i = 0; i < mAwardItemList.Count; ++i)
        {
            Destroy(mAwardItemList[i]);
        }
        mAwardItemList.Clear();
    }

    private void setAwardItem(Cmd.EmailItem_Response itemData)
    {
        // itemConfig is used without a null check, so every award's templateidx must exist in
        // m_ItemTable.
        ItemConfig itemConfig = Singleton<ConfigMG>.Ins.m_ItemTable.GetConfigByKey(itemData.templateidx);

        GameObject perfab = Singleton<InputOutputMG>.Ins.LoadResource("Prefab/UI/Award/AwardItem");
        GameObject go = NGUITools.AddChild(AwardItemLayer, perfab, true);
        mAwardItemList.Add(go);

        go.GetComponent<AwardItemSlot>().SetItemByConfig(itemConfig.ID, true, Vector3.zero, itemData.itemnum);
        // Every slot gets the same localized name text, replacing the name set from the config.
        go.GetComponent<AwardItemSlot>().NameLaber.text = Localization.instance.Get("prefabs_65_01");
    }

    private GameObject addMailItem( Cmd.Email_Response mailMessage )
    {
        GameObject mEmailItem_prefab = Singleton<InputOutputMG>.Ins.LoadResource( "Prefab/UI/Mail/MailLogItem" );

        GameObject go = NGUITools.AddChild( LogItemLayer, mEmailItem_prefab, true );

        UIEventListener.Get(go).onClick = onItemClicked;
		mItemList.Add( go );


		// timestamp is counted in seconds from the Unix epoch; it is converted to local time and
		// shown as a two-digit month and day.
		DateTime dt = new DateTime( 1970,1,1, 0,0,0 );
		dt = dt.AddSeconds( mailMessage.timestamp ).ToLocalTime();

        go.GetComponent<MailEmailItem>().SetData( mailMessage );
        // The row's sender label always shows the localized Email_Title_001 text; the mail's own
        // sname appears only in the content area through setContent.
        go.GetComponent<MailEmailItem>().senderLabel.text = Localization.instance.Get("Email_Title_001");
        go.GetComponent<MailEmailItem>().titleLabel.text = mailMessage.title;
        go.GetComponent<MailEmailItem>().dateLabel.text = dt.ToString("MM-dd");
		go.GetComponent<MailEmailItem>().emailidx = mailMessage.emailidx;
        
        return go;
    }


    /// <summary>
    /// Finds the selected row by emailidx, sends the claim request, destroys the row and removes
    /// index j from both mItemList and DataCenter's mEmailItemList. It then tells the menu notice
    /// to refresh and selects the first remaining row, or shows the empty state when none is left.
    /// The loop bound i is read once, but break exits right after the removal, so the shrunken list
    /// is never indexed. If no row matches, only the grid refresh happens.
    /// </summary>
    private void ItemHasAwardedUpdate()
    {
        for( int i = mItemList.Count , j = 0; j < i; ++j )
        {
            if (_selectedEmailidx == mItemList[j].GetComponent<MailEmailItem>().emailidx)
            {
                Debug.Log("i:" + j);
                awardClick(_selectedEmailidx);

                // 更新界面相关的数据结构

                Destroy(mItemList[j].transform.gameObject);
                mItemList.RemoveAt(j);
                Singleton<DataCenter>.Ins.mEmailItemList.RemoveAt(j);

                Singleton<NotificationMG>.Ins.Broadcast( AllEvent.Menu_Notice_Update, NoticeType.Log );

                if (mItemList.Count > 0)
                {
                    onItemClicked(mItemList[0]);
                }
                else
                {
                    noMail();
                }
                Debug.Log("end");
                break;
            }
        }

        // Delayed by 0.1 s so the row destroyed above is gone before the grid repositions.
        Invoke("RefreshGrid", 0.1f);
    }

    private void OnAwardBtn(GameObject obj)
    {
        ItemHasAwardedUpdate();
    }

    private void EnableAwardBtn( bool trueOrNot )
    {
        AwardBtn.GetComponent<UIButton>().isEnabled = trueOrNot;
    }

    /// <summary>
    /// New mail hides the empty label; when it is the only mail, InfoArea shows again with it
    /// selected.
    /// </summary>
    private void MailItemUpdate( Cmd.Email_Response data )
    {
        showNoMailLabel( false );

        GameObject mailitem = addMailItem(data);
        if (mItemList.Count == 1)
        {
            showInfoArea(true);
            onItemClicked(mailitem);
        }
        LogItemLayer.GetComponent<UIGrid>().Reposition();
    }

    private void DeleteAllItem()
    {
		for (int i = 0; i < mItemList.Count; i++) 
        {
            Destroy( mItemList[i] );
        }
    }

    /// <summary>
    /// With no mail only the empty state shows; otherwise each mail gets a row and the first one is
    /// selected, which also fills the content area.
    /// </summary>
    private void AwardItemsInit()
    {
        if (mAwardList.Count == 0)
        {
            noMail();
            return;
        }

        for (int i = 0; i < mAwardList.Count; ++i)
        {
            // 添加物品
            GameObject mailitem = addMailItem(mAwardList[i]);
            
            if (i == 0)
            {
                onItemClicked(mailitem);
            }
        }

        LogItemLayer.GetComponent<UIGrid>().Reposition();
    }

    /// <summary>
    /// Removes the row holding slot from mItemList, and removes the entry at the same index from
    /// DataCenter's mLogItemList.
    /// </summary>
    private void ItemHasAddFriendUpdate(MailLogItem slot)
    {
        for (int i = mItemList.Count, j = 0; j < i; ++j)
        {
            if (slot == mItemList[j].GetComponent<MailLogItem>())
            {
                Destroy(slot.transform.gameObject);

                // 更新界面相关的数据结构
                mItemList.RemoveAt(j);
                Singleton<DataCenter>.Ins.mLogItemList.RemoveAt(j);

                break;
            }
        }

        Invoke("RefreshGrid", 0.1f);
    }

    private void RefreshGrid()
    {
        LogItemLayer.GetComponent<UIGrid>().Reposition();
    }


    /// <summary>
    /// Asks the main server, through CP_EMAIL_ITEMS, for the items of the mail with this emailidx;
    /// no reply is handled in this method.
    /// </summary>
    private void awardClick( string emailidx )
    {
        Cmd.EmailIdx_Request request = new Cmd.EmailIdx_Request( );
        request.emailidx = emailidx;

        BaseMonoMG<NetMG>.Ins.SendToMainSrv( Net.NetProtocol.CP_EMAIL_ITEMS, request );
    }

    /// <summary>
    /// Hides the panel and posts the disable event for PanelType.Log, matching the enable event
    /// posted in Start.
    /// </summary>
    private void OnBackBtnClicked(GameObject obj)
    {
        UiFactory.Ins.UnshowUI(gameObject,UIEffectType.None);
        EventMG.SysEvent.PostEvent(SysEventType.UISys_DisableUI, PanelType.Log, null, EventHandleType.InUpdate);
    }
}
