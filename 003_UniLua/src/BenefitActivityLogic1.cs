/*
 * Drives a two-pane activity screen: a scrollable list of activity title types on the left and,
 * for the selected title, a scrollable list of activity rows or a single recharge-package panel on
 * the right. Start builds one left row per title type that has activities and selects the first,
 * and each selection calls showDetailInfoRight, which destroys and rebuilds the right rows from
 * NewActivityMG data. A reward claim goes out through sendGetRewardRequest, which stores the
 * pressed button in the static rewardItem. When the award-success notification reaches
 * rewardSuccess, it uses that button's parent to update or remove the claimed row, and deletes the
 * left title once no rows remain. Awake registers the two event handlers and OnDestroy removes
 * them, so both handlers only run while the screen exists.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using EventCenter;
using Net;
using Message;
using Ghost.Utils;

public class BenefitActivityLogic1 : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the most recently awakened instance; nothing in this class resets it.
    /// </summary>
    public static BenefitActivityLogic1 s_Instance;

    public UIButton backBtn = null;
    public GameObject titleNode = null;
    public GameObject leftContent = null;
    public GameObject rightContent = null;
    /// <summary>
    /// Shown in place of rightContent when the selected title holds a recharge package; Start reads
    /// its GetRewardBtn, IconPanel and IconPanelBg children and then hides it.
    /// </summary>
    public GameObject RechargePackage = null;
    /// <summary>
    /// Inside this class the name Time refers to this field, not UnityEngine.Time; its UILabel
    /// shows the activity's formatted begin and end times.
    /// </summary>
    public GameObject Time = null;                  //活动时间
    public GameObject Description = null;           //活动描述
    /// <summary>
    /// Shown after each right-side rebuild only when jumpId is nonzero.
    /// </summary>
    public GameObject JumpBtn = null;
    /// <summary>
    /// Shown instead of Description when the selected title is a rank activity and the player is
    /// not in a guild.
    /// </summary>
    public GameObject NoticeLabelNode = null;        //通知Label
    Transform leftActivityView = null;              //左边view
    Transform rightActivityView = null;             //右边view
    UIDraggablePanelEx leftDragPanel = null;        //左边可滚动panel
    UIDraggablePanelEx rightDragPanel = null;       //右边可滚动panel
    GameObject RechargeIconPanel = null;            //充值界面show道具
    GameObject RechargeIconPanelBg = null;          //充值界面背景
    GameObject getRewardBtn = null;                 //领取奖励按钮（充值礼包）

    /// <summary>
    /// Unix timestamp taken once in Start from the local clock.
    /// </summary>
    private double m_dCurrentTime;                          //当前时间
    /// <summary>
    /// Filled in Start with every title type NewActivityMG reports, including types that get no
    /// left row; delTitle removes entries from it.
    /// </summary>
    private List<int> m_titleType = new List<int>();
    /// <summary>
    /// The highlighted left row; delTitle destroys this object, and UpdateChildAllItems compares
    /// its title type.
    /// </summary>
    private GameObject preSelectedItemLeft = null;          //记录上一个选取的item
    /// <summary>
    /// Config id handed to PanelJumpMG; 0 means there is nowhere to jump.
    /// </summary>
    private int jumpId = 0;
    /// <summary>
    /// Activity id of the last reward request; showDetailInfoRight sets it to the recharge
    /// package's id so its claim button can send it.
    /// </summary>
    static int globalRewardId;
    /// <summary>
    /// The button passed with the last reward request; rewardSuccess takes its parent as the right
    /// row to update or remove, so only one pending claim is tracked at a time.
    /// </summary>
    static GameObject rewardItem;

    private int rankingType;                        //排行榜类型


    void Awake()
    {
        s_Instance = this;
        // The event argument is cast to an int activity id in updateRightState.
        EventMG.SysEvent.AddFunc(SysEventType.QuestSys_UpdateData, updateRightState);  //注册监听右边活动item状态改变事件   
        Singleton<NotificationMG>.Ins.AddListener<int>(AllEvent.Get_New_Activity_Award_Success, rewardSuccess); //注册领取活动奖励成功监听器
    }

    /// <summary>
    /// Needs the listeners from Awake and the inspector references to be set; builds the left list
    /// and selects its first row, which fills the right side.
    /// </summary>
    void Start()
    {
        // FindChild returns null for a missing child, so reading .gameObject here throws if the
        // prefab lacks that child.
        getRewardBtn = RechargePackage.transform.FindChild("GetRewardBtn").gameObject;

        //获取当前时间
        m_dCurrentTime = UnityUtility.ConvertToUnixTimestamp(DateTime.Now);

        leftActivityView = leftContent.transform.FindChild("ActivitylView");
        rightActivityView = rightContent.transform.FindChild("ShowView");

        //从子节点获取可滚动ScrollView容器
        leftDragPanel = leftActivityView.gameObject.GetComponentInChildren<UIDraggablePanelEx>();
        rightDragPanel = rightActivityView.gameObject.GetComponentInChildren<UIDraggablePanelEx>();

        RechargeIconPanel = RechargePackage.transform.FindChild("IconPanel").gameObject;
        RechargeIconPanelBg = RechargePackage.transform.FindChild("IconPanelBg").gameObject;
        RechargePackage.SetActive(false);

        // The notice text is set once here; showDetailInfoRight only toggles its visibility.
        UnityUtility.SetChildObjectValue(NoticeLabelNode, "Label", Localization.instance.Get("NewActivity_007"));
        NoticeLabelNode.SetActive(false);

        UIEventListener.Get(backBtn.gameObject).onClick = onBackBtnClicked;
        UIEventListener.Get(JumpBtn).onClick = JumpToOtherUI;

        //填充活动Item
        GameObject go = Singleton<InputOutputMG>.Ins.LoadResource("Prefab/UI/BenefitActivity/BenefitActivityItem");
        // Counts only titles that got a row, and becomes the left panel's ItemMaxCount.
        int titleTypeNum = 0;
        foreach (int titleType in Singleton<NewActivityMG>.Ins.getNewActivityByTitleType())
        {
            m_titleType.Add(titleType);
            // Titles without activities get no row; this also keeps setActivityTitleShow from
            // reading element 0 of an empty list.
            if (Singleton<NewActivityMG>.Ins.getNewActivityByType(titleType).Count <= 0)
            {
                continue;
            }
            //查询左边对应类型是否达成条件
            GameObject child = NGUITools.AddChild(leftActivityView.gameObject, go, true);

            // rewardSuccess finds this row by the name "BenefitActivityItem(Clone)" plus the title
            // type, e.g. "BenefitActivityItem(Clone)3" for type 3, so this suffix and that lookup
            // must stay in step.
            child.name += titleType.ToString();
            //向可滚动panel添加节点
            leftDragPanel.AddChildGameObject(child);
            leftDragPanel.SetItemDataUpdate(ActivityItemDataChange);
            //填充Item
            SetActivityItem(child, titleType);
            //设置标题
            setActivityTitleShow(child, titleType);
            //设置红点
            setRedPointShowByType(titleType, child);
            titleTypeNum++;
        }

        leftDragPanel.EnsureVisible(5);
        //从可滚动panelm中移除子节点
        UnityUtility.ResetScrollListView(leftActivityView.gameObject, leftActivityView.gameObject);

        //更新ScrollView容器
        updateAllItems(leftDragPanel, titleTypeNum);
        //默认选择第一个item
        SelectItemObject(leftDragPanel.GetChildObject(0));
    }


    void OnDestroy()
    {
        // Handlers are removed here so no event reaches a destroyed screen.
        EventMG.SysEvent.DelFunc(SysEventType.QuestSys_UpdateData, updateRightState);
        Singleton<NotificationMG>.Ins.RemoveListener<int>(AllEvent.Get_New_Activity_Award_Success, rewardSuccess);

        // Lets the main activity screen update its notice red point after this screen goes away.
        MainActivityUiLogic.s_Instance.setBtnNoticeRedPointState();
    }

    IEnumerator addTime(double time)
    {
        while (true)
        {
            yield return new WaitForSeconds(1);
            time++;
        }
    }

    /// <summary>
    /// Resets both scroll views together.
    /// </summary>
    void delayRefresh()
    {
        UnityUtility.ResetScrollListView(leftActivityView.gameObject, leftActivityView.gameObject);
        UnityUtility.ResetScrollListView(rightActivityView.gameObject, rightActivityView.gameObject);
    }

    //右侧界面标题显示
    void setPanelLabelText(string title)
    {
        // The argument is used as a localization key.
        titleNode.GetComponentInChildren<UILabel>().text = Localization.instance.Get(title);
    }

    void setActivityTitleShow(GameObject obj, int titleType)
    {
        // Uses the first activity of the title for the title key; callers pass only types with at
        // least one activity.
        string title = Singleton<NewActivityMG>.Ins.getNewActivityByType(titleType)[0].Title;
        obj.GetComponentInChildren<UILabel>().text = Localization.instance.Get(title);
    }


    /// <summary>
    /// Fills the time and description labels from one config; for rank activities the description
    /// is built from the player's rank and guild name.
    /// </summary>
    void setActivityTimeAndDescriptionShow(NewActivityConf _config)
    {
        string description = string.Empty;
        if (_config.ShowType == (int)NewActivityType.Rank)
        {
            // Only the first condition's Target selects the rank kind.
            ActivityRankType _rankType = (ActivityRankType)_config.ConditionList[0].Target;
            switch (_rankType)
            {
                case ActivityRankType.GuildRank:
                    {
                        // A rank above 10000 is shown as the NewActivity_005 text instead of a
                        // number, e.g. 10001 gives that text and 37 gives "37".
                        string rank = _config.ConditionList[0].currentValue > 10000 ? Localization.instance.Get("NewActivity_005") : _config.ConditionList[0].currentValue.ToString();
                        description = string.Format(Localization.instance.Get(_config.Message), rank, Singleton<DataCenter>.Ins.m_GuildData.getMyGuildDetailInfo().guildname);
                        break;
                    }
                case ActivityRankType.GuildBossDamageRank:
                    {
                        string rank = _config.ConditionList[0].currentValue > 10000 ? Localization.instance.Get("NewActivity_005") : _config.ConditionList[0].currentValue.ToString();
                        description = string.Format(Localization.instance.Get(_config.Message), rank, Singleton<DataCenter>.Ins.m_GuildData.getMyGuildDetailInfo().guildname);
                        break;
                    }
                // Other rank kinds leave the description empty.
                default:
                    break;
            }
        }
        else
        {
            description = _config.Message;
        }

        // BeginTime and EndTime are strings holding server timestamps; int.Parse throws
        // FormatException if one is not an integer.
        string StartTime = UnityUtility.GetSerTimeToLocalTimeStringNotSeconds(int.Parse(_config.BeginTime));
        string EndTime = UnityUtility.GetSerTimeToLocalTimeStringNotSeconds(int.Parse(_config.EndTime));
        Time.GetComponent<UILabel>().text = string.Format(Localization.instance.Get(_config.TimeShow), StartTime, EndTime);
        Description.GetComponent<UILabel>().text = Localization.instance.Get(description);
    }


    //显示红点
    void setRedPointShowByType(int _type, GameObject obj)
    {
        // The red point follows whether NewActivityMG reports the title type as completed.
        BenefitActivityItem logic = obj.GetComponent<BenefitActivityItem>();
        if (Singleton<NewActivityMG>.Ins.isActivityCompletelyByTitleType(_type))
        {
            logic.setShowRedPointState(true);
        }
        else
        {
            logic.setShowRedPointState(false);
        }
    }

    //更新ScrollView
    void updateAllItems(UIDraggablePanelEx dragPanel, int nums)
    {
        // The count is set before the refresh so the panel refreshes with the new number of items.
        dragPanel.ItemMaxCount = nums;
        dragPanel.UpdateAllItems(true);
    }

    void onBackBtnClicked(GameObject obj)
    {
        UiFactory.Ins.UnshowUI(gameObject, UIEffectType.None);
    }

    public void UnshowBenefitActivityLogic()
    {
        UiFactory.Ins.UnshowUI(gameObject, UIEffectType.None);
    }

    void JumpToOtherUI(GameObject obj)
    {
        // 0 is the "no target" value; showDetailInfoRight also hides the button in that case.
        if (jumpId == 0)
        {
            DebugEx.Info("jumpId is null or 0 !");
            return;
        }
        Singleton<PanelJumpMG>.Ins.JumpByConfigID(jumpId, null);
    }

    void ActivityItemDataChange(GameObject go, int iObjectIndex, int iInDataIndex)
    {
    }

    void NewActivityItemDataChange(GameObject go, int iObjectIndex, int iInDataIndex)
    {

    }

    void FillActivityItem()
    {
        m_titleType.Clear();


    }

    //更新红点
    void updateActivityRedPoint(NewActivityConf _config)
    {
        // Acts only on activities that are done but not yet claimed; the left row's CountBg is
        // turned on only while that row is inactive.
        if (_config.HasDone && !_config.HasGetReward)
        {
            if (preSelectedItemLeft != null)
            {
                if (!preSelectedItemLeft.activeSelf)
                {
                    preSelectedItemLeft.transform.FindChild("CountBg").gameObject.SetActive(true);
                }
            }
            MainActivityUiLogic.s_Instance.setBtnNoticeRedPointState(true);
        }
    }

    //刷新状态
    void updateRightState(object _obj)
    {
        int _activityId = (int)_obj;
        int index = 0;
        NewActivityConf _config = Singleton<NewActivityMG>.Ins.getConfigById(_activityId);
        if (_config == null)
        {
            return;
        }
        GameObject child = null;
        // index always equals i here. The loop stops early when a row lacks the component for the
        // config's show type, since the rows then belong to another kind of activity.
        for (int i = 0; i < rightDragPanel.ItemMaxCount; i++)
        {
            child = rightDragPanel.GetChildObject(index);
            if (_config.ShowType == (int)NewActivityType.NewServerReward)
            {
                BenefitActivityNewServerLogic logic = child.GetComponent<BenefitActivityNewServerLogic>();
                if (logic == null)
                {
                    child = null;
                    break;
                }
                if (logic.getActivityId() == _activityId)
                {
                    break;
                }
            }
            else if (_config.ShowType == (int)NewActivityType.Rank)
            {
                BenefitActivityLeaderBoardLogic logic = child.GetComponent<BenefitActivityLeaderBoardLogic>();
                if (logic == null)
                {
                    child = null;
                    break;
                }
                if (logic.getActivityId() == _activityId)
                {
                    break;
                }
            }
            else if (_config.ShowType == (int)NewActivityType.Exchange)
            {
                BenefitActivityExchangeLogic logic = child.GetComponent<BenefitActivityExchangeLogic>();
                if (logic == null)
                {
                    child = null;
                    break;
                }
                if (logic.getActivityId() == _activityId)
                {
                    break;
                }
            }
            index++;
        }
        // Also covers show types with no branch above: the loop never breaks for them, index
        // reaches ItemMaxCount and nothing is refreshed. E.g. ItemMaxCount 3 with the match at row
        // 1 stops with index 1.
        if (index >= rightDragPanel.ItemMaxCount)
            child = null;
        if (child == null)
        {
            return;
        }
        // Rows are 1-based in setItemLogicInfo, while index counts from 0.
        setItemLogicInfo(_config, child, index + 1);
    }

    public GameObject GetSelectedItemLeft()
    {
        return preSelectedItemLeft;
    }

    /// <summary>
    /// Moves the highlight from the previous row to obj, records it as the selection and rebuilds
    /// the right side for the row's title type.
    /// </summary>
    public void SelectItemObject(GameObject obj)
    {
        DebugEx.Info("SelectItemObject ");
        if (obj == null)
        {
            return;
        }
        if (preSelectedItemLeft != null)
        {
            UnityUtility.SetChildObjectVisible(preSelectedItemLeft, "HighlightBackground", false);
            UnityUtility.SetChildObjectVisible(preSelectedItemLeft, "Background", true);
        }
        // Recorded before the rebuild so delTitle and UpdateChildAllItems act on this row.
        preSelectedItemLeft = obj;
        UnityUtility.SetChildObjectVisible(obj, "HighlightBackground", true);
        UnityUtility.SetChildObjectVisible(obj, "Background", false);

        //更新右侧界面
        BenefitActivityItem itemLeft = obj.GetComponent<BenefitActivityItem>();

        int titleType = itemLeft.NewActivityTitleType;
        showDetailInfoRight(titleType, itemLeft);
        //更新右侧标题
        setPanelLabelText(obj.GetComponentInChildren<UILabel>().text);
    }

    //填充左边activity的Item
    void SetActivityItem(GameObject child, int titleType)
    {
        BenefitActivityItem logic = child.GetComponentInChildren<BenefitActivityItem>();
        if (logic != null)
        {
            logic.NewActivityTitleType = titleType;
            logic.m_ActivetyLogic = this;
        }
    }

    /// <summary>
    /// Checks the names name0 through name(n-1), where n is the current child count, and counts the
    /// ones found.
    /// </summary>
    int getChildObjectCountByName(GameObject parentObj, string name)
    {
        if (parentObj == null)
        {
            return 0;
        }
        int count = 0;
        int childCount = parentObj.transform.childCount;
        for (int i = 0; i < childCount; i++)
        {
            GameObject child = parentObj.transform.FindChild(name + i).gameObject;
            if (child != null)
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// Object.Destroy takes effect at the end of the frame, so childCount and the GetChild indexes
    /// stay stable during this loop.
    /// </summary>
    void deleteAllChild(GameObject parentObj)
    {
        if (parentObj == null)
        {
            return;
        }
        int childCount = parentObj.transform.childCount;
        for (int i = 0; i < childCount; i++)
        {
            GameObject child = parentObj.transform.GetChild(i).gameObject;
            Destroy(child);
        }
    }


    /// <summary>
    /// 填充右侧activity的Item   
    /// return true表示 显示，false表示不显示
    /// </summary>
    public bool setItemLogicInfo(NewActivityConf _config, GameObject obj, int index)
    {
        switch (_config.ShowType)
        {
            case (int)NewActivityType.NewServerReward:
                {
                    BenefitActivityNewServerLogic logic = obj.GetComponent<BenefitActivityNewServerLogic>();
                    logic.setNewServerActivityState(_config.PrizeList, _config.ConditionWord, _config.ID);     //逻辑
                    break;
                }
            case (int)NewActivityType.Rank:
                {
                    BenefitActivityLeaderBoardLogic logic = obj.GetComponent<BenefitActivityLeaderBoardLogic>();

                    //根据排行榜具体type，来另外处理
                    if (_config.ConditionList[0].Target == (int)ActivityRankType.GuildRank)
                    {
                        //帮派排行榜
                        if (Singleton<DataCenter>.Ins.m_GuildData.totalGuildInfo.Count < index)
                        {
                            obj.SetActive(false);
                            return false;
                        }
                        logic.setLeaderBoardInfo(_config, Singleton<DataCenter>.Ins.m_GuildData.totalGuildInfo[index - 1], index);     //逻辑
                        logic.setLeaderBoardActivityState(_config.PrizeList, _config.ID);                                               //逻辑
                    }
                    else if (_config.ConditionList[0].Target == (int)ActivityRankType.GuildBossDamageRank)
                    {
                        //帮派伤害排行榜
                        if (Singleton<DataCenter>.Ins.m_GuildData.guildBossDamageRankList.Count < index)
                        {
                            obj.SetActive(false);
                            return false;
                        }

                        logic.setLeaderBoardInfo(_config, Singleton<DataCenter>.Ins.m_GuildData.guildBossDamageRankList[index - 1], index);     //逻辑
                        logic.setLeaderBoardActivityState(_config.PrizeList, _config.ID);                                                       //逻辑

                    }
                    // Rank targets other than the two guild rankings get no setup but still count
                    // as shown.
                    break;
                }
            case (int)NewActivityType.Exchange:
                {
                    BenefitActivityExchangeLogic logic = obj.GetComponent<BenefitActivityExchangeLogic>();
                    logic.setExchangeActivityState(_config.ConditionList, _config.PrizeList, _config.ID);       //逻辑
                    break;
                }
            // Q&A and unknown show types need no setup and return true.
            case (int)NewActivityType.Q_A:
                {
                    break;
                }
            default:
                break;
        }
        return true;
    }

    /// <summary>
    /// 根据左侧选择的item，显示右侧的内容
    /// </summary>
    void showDetailInfoRight(int _titleType, BenefitActivityItem _leftItem)
    {
        GameObject oriPrefabObj = null;

        if (RechargePackage.activeSelf)
        {
            RechargePackage.SetActive(false);
        }
        if (!rightContent.activeSelf)
        {
            rightContent.SetActive(true);
        }
        // The old rows are detached from the panel and then destroyed; the destruction is
        // completed at the end of the frame.
        rightDragPanel.removeAllChild(true);
        deleteAllChild(rightActivityView.gameObject);

        List<NewActivityConf> list = Singleton<NewActivityMG>.Ins.getNewActivityByType(_titleType);
        if (list.Count > 0)
        {
            // Only the first activity decides this: for a rank title the player must be in a
            // guild, otherwise the notice and the time are shown with no rows.
            if (list[0].ShowType == (int)NewActivityType.Rank && !Singleton<DataCenter>.Ins.m_GuildData.isInGuild())
            {
                NoticeLabelNode.SetActive(true);
                Description.SetActive(false);

                string StartTime = UnityUtility.GetSerTimeToLocalTimeStringNotSeconds(int.Parse(list[0].BeginTime));
                string EndTime = UnityUtility.GetSerTimeToLocalTimeStringNotSeconds(int.Parse(list[0].EndTime));
                Time.GetComponent<UILabel>().text = string.Format(Localization.instance.Get(list[0].TimeShow), StartTime, EndTime);
                return;
            }
            else
            {
                NoticeLabelNode.SetActive(false);
                Description.SetActive(true);
            }
        }

        var haveDoneNotGetList = new List<NewActivityConf>();
        // Sorts by ascending ID; each claimable activity is then moved to the front. With IDs 1..4
        // and 2 and 4 claimable, [1,2,3,4] becomes [2,1,3,4], then [4,2,1,3], so claimable ones
        // lead in descending ID order.
        list.Sort(CompareByIDValue);
        foreach (NewActivityConf activity in list)
        {
            if (activity.HasDone && !activity.HasGetReward)
            {
                haveDoneNotGetList.Add(activity);
            }
        }
        foreach (var activity in haveDoneNotGetList)
        {
            // Always true here, since haveDoneNotGetList is built from list.
            if (list.Contains(activity))
            {
                list.Remove(activity);
                list.Insert(0, activity);
            }
        }
        bool isFirst = true;
        // Next 1-based row number; at the end it is one more than the number of rows added.
        int index = 1;
        bool isShowRedPoint = false;
        foreach (NewActivityConf _config in list)
        {
            int _type = _config.ShowType;
            //已领取的不再显示
            if (_config.HasGetReward)
            {
                continue;
            }

            if (_config.HasDone && !_config.HasGetReward)      //是否已完成并且未领取该活动的奖励
            {
                isShowRedPoint = true;
            }

            switch (_type)
            {
                // A recharge package shows its own panel instead of the right list and adds no
                // row.
                case (int)NewActivityType.RechargePackage:
                    {
                        RechargePackage.SetActive(true);
                        rightContent.SetActive(false);
                        globalRewardId = _config.ID;
                        operationOnRechargePackage(_config);
                        break;
                    }
                case (int)NewActivityType.NewServerReward:
                    {
                        oriPrefabObj = Singleton<InputOutputMG>.Ins.LoadResource("Prefab/UI/BenefitActivity/BenefitActivityItemNewServer");
                        break;
                    }
                case (int)NewActivityType.Rank:
                    {
                        oriPrefabObj = Singleton<InputOutputMG>.Ins.LoadResource("Prefab/UI/BenefitActivity/BenefitActivityItemLeaderBoard");
                        break;
                    }
                case (int)NewActivityType.Exchange:
                    {
                        oriPrefabObj = Singleton<InputOutputMG>.Ins.LoadResource("Prefab/UI/BenefitActivity/BenefitActivityItemExchange");
                        // An exchange row also lights the red point when NewActivityMG reports it
                        // can be rewarded.
                        isShowRedPoint |= Singleton<NewActivityMG>.Ins.canBeReward(_config);
                        break;
                    }
                case (int)NewActivityType.Q_A:
                    {
                        oriPrefabObj = null;
                        break;
                    }
                default:
                    oriPrefabObj = null;
                    break;
            }
            // The first unclaimed activity in the sorted order supplies the time, the description
            // and the initial jumpId.
            if (isFirst)
            {
                //只有第一次显示，后续忽略
                setActivityTimeAndDescriptionShow(_config);
                jumpId = _config.JumpUI;
                isFirst = false;
            }
            // A Q&A or unknown show type has no row prefab, so it gets no row.
            if (_type != (int)NewActivityType.RechargePackage && oriPrefabObj != null)
            {
                // The z of the loaded prefab object itself is set to -1 before it is cloned.
                oriPrefabObj.transform.localPosition = new Vector3(oriPrefabObj.transform.localPosition.x, oriPrefabObj.transform.localPosition.y, -1);
                GameObject child = NGUITools.AddChild(rightActivityView.gameObject, oriPrefabObj, true);
                // The name suffix is index + 1, so the first row is named with 2 while
                // setItemLogicInfo gets 1.
                child.name += (index + 1);
                rightDragPanel.AddChildGameObject(child);
                rightDragPanel.SetItemDataUpdate(NewActivityItemDataChange);

                UIButton btn = child.GetComponentInChildren<UIButton>();
                if (btn != null)
                {
                    btn.isEnabled = true;
                    btn.GetComponentInChildren<UILabel>().text = Localization.instance.Get(_config.BeforeText);
                }
                // Each added row overwrites jumpId, so the last row added decides the jump target.
                jumpId = _config.JumpUI;

                // A false result means the ranking list has no entry for this row number, so no
                // further rows are added.
                if (setItemLogicInfo(_config, child, index))
                {
                    index++;
                }
                else
                {
                    break;
                }
            }
        }
        if (_leftItem != null)
        {
            // The left row's red point is on when any shown activity is claimable or, for
            // exchanges, rewardable.
            _leftItem.setShowRedPointState(isShowRedPoint);
        }
        if (jumpId == 0)
        {
            JumpBtn.SetActive(false);
        }
        else
        {
            JumpBtn.SetActive(true);
        }

        UnityUtility.ResetScrollListView(rightActivityView.gameObject, rightActivityView.gameObject);
        // index - 1 is the number of rows added, e.g. three rows leave index at 4 and give
        // ItemMaxCount 3.
        updateAllItems(rightDragPanel, index - 1);
    }

    //删除
    void delTitle(int _titleType)
    {
        if (preSelectedItemLeft != null)
        {
            m_titleType.Remove(_titleType);
            leftDragPanel.removeChild(preSelectedItemLeft);
            UnityEngine.Object.DestroyObject(preSelectedItemLeft);
        }
        if (leftDragPanel.GetChildObject(0) != null)
        {
            SelectItemObject(leftDragPanel.GetChildObject(0));
        }
    }

    /// <summary>
    /// Sets the claim button from the package state, then fills the IconPanel slots item1 to item4
    /// with the package's prizes.
    /// </summary>
    void operationOnRechargePackage(NewActivityConf _config)
    {
        // Completed means claimable: the button is shown, enabled and wired to the claim request.
        if (Singleton<NewActivityMG>.Ins.isActivityCompletely(_config.ID))      //条件是否达成
        {
            getRewardBtn.gameObject.SetActive(true);
            getRewardBtn.GetComponent<UIButton>().isEnabled = true;
            UILabel label = getRewardBtn.GetComponentInChildren<UILabel>();
            if (label != null)
            {
                label.text = Localization.instance.Get("prefabs_NewActivity_01");
            }
            UIEventListener.Get(getRewardBtn).onClick = onClickRechargePackageRewardBtn;
        }
        else if (!_config.HasDone)
        {
            //未领取，未达到条件
            getRewardBtn.gameObject.SetActive(false);
            UILabel labelPre = getRewardBtn.GetComponentInChildren<UILabel>();
            if (labelPre != null)
            {
                labelPre.text = Localization.instance.Get(_config.BeforeText);
            }
        }
        else if (_config.HasGetReward)
        {
            //已领取
            getRewardBtn.GetComponent<UIButton>().isEnabled = false;
            UILabel label = getRewardBtn.GetComponentInChildren<UILabel>();
            if (label != null)
            {
                label.text = Localization.instance.Get(_config.AfterText);
            }
        }



        // i is the next slot number, so after the loop i - 1 slots are filled. A missing slot
        // skips the prize without advancing i, so the next prize tries the same slot.
        int i = 1;
        foreach (NewActivityPrize _prize in _config.PrizeList)
        {
            Transform trans = RechargeIconPanel.transform.FindChild("item" + i);
            if (trans == null)
            {
                continue;
            }
            else
            {
                trans.gameObject.SetActive(true);
                itemLogic logic = trans.gameObject.GetComponent<itemLogic>();
                // Each prize's ItemIdx is looked up in the item table to fill the slot's icon and
                // count.
                ItemConfig itemCfg = Singleton<ConfigMG>.Ins.m_ItemTable.GetConfigByKey(_prize.ItemIdx);
                logic.setIconState(itemCfg, _prize.ItemNum);
                i++;
            }
        }
        // No prize filled a slot, so the whole panel and the button are hidden.
        if (i == 1)
        {
            RechargeIconPanelBg.SetActive(false);
            RechargeIconPanel.SetActive(false);
            getRewardBtn.SetActive(false);
        }
        else
        {
            RechargeIconPanelBg.SetActive(true);
            RechargeIconPanel.SetActive(true);
            // The button stays hidden while the package's condition is not met.
            getRewardBtn.SetActive(_config.HasDone);
        }
        // There are four slots; those after the last filled one are hidden, e.g. two prizes leave
        // i at 3 and hide item3 and item4.
        for (int j = i; j <= 4; j++)
        {
            Transform trans = RechargeIconPanel.transform.FindChild("item" + j);
            if (trans == null)
            {
                continue;
            }
            trans.gameObject.SetActive(false);
        }
        // The grid is repositioned after slots change visibility so the shown icons close up.
        RechargeIconPanel.GetComponent<UIGrid>().Reposition();
    }

    void onClickRechargePackageRewardBtn(GameObject obj)
    {
        // Sends the id stored when the package was shown, together with the clicked button.
        sendGetRewardRequest(globalRewardId, obj);
    }

    /// <summary>
    /// Sends the claim for _activityId and shows the waiting spinner; rewardSuccess, run on
    /// Get_New_Activity_Award_Success, relies on globalRewardId and rewardItem set here.
    /// </summary>
    public void sendGetRewardRequest(int _activityId, GameObject obj)
    {
        globalRewardId = _activityId;   //点击领取按钮时，将设置globalRewardId
        BaseMonoMG<NetMG>.Ins.SendToMainSrv<object>(NetProtocol.CP_RECV_NEW_ACTIVITY_REWARD, _activityId);
        rewardItem = obj;
        MoreMessageSpin.Ins.Show();
    }

    /// <summary>
    /// Updates the screen after a successful claim; how it does so depends on the claimed
    /// activity's show type.
    /// </summary>
    void rewardSuccess(int _activityId)
    {
        NewActivityConf _newActivityConf = Singleton<NewActivityMG>.Ins.getConfigById(_activityId);
        // Finds the left row by the name given in Start; .gameObject throws if no such row exists.
        GameObject obj = leftActivityView.FindChild("BenefitActivityItem(Clone)" + _newActivityConf.TitleType).gameObject;

        //排行榜与新服活动，默认只有一个领取按钮，故领取时，直接删除
        if (_newActivityConf.ShowType == (int)NewActivityType.NewServerReward || _newActivityConf.ShowType == (int)NewActivityType.Rank)
        {
            _newActivityConf.HasGetReward = true;
            setRedPointShowByType(_newActivityConf.TitleType, obj);

            // The button passed to sendGetRewardRequest must be a direct child of its row, since
            // the row is taken as its parent.
            GameObject childRightRewardItem = rewardItem.transform.parent.gameObject;
            if (childRightRewardItem != null)
            {
                rightDragPanel.removeChild(childRightRewardItem);
                UnityEngine.Object.DestroyObject(childRightRewardItem);
            }

            if (rightDragPanel.ItemMaxCount <= 1)      //值为1时，第0个为空，说明内部没有其他items了
            {
                delTitle(_newActivityConf.TitleType);
            }
            else
            {
            UnityUtility.ResetScrollListView(rightActivityView.gameObject, rightActivityView.gameObject);
            // One row fewer, e.g. ItemMaxCount 3 becomes 2.
            updateAllItems(rightDragPanel, rightDragPanel.ItemMaxCount - 1);
            }
        }
        else if (_newActivityConf.ShowType == (int)NewActivityType.Exchange)
        {
            //领取完兑换后的动作
            GameObject childRightRewardItem = rewardItem.transform.parent.gameObject;
            if (childRightRewardItem != null)
            {
                BenefitActivityExchangeLogic logic = childRightRewardItem.GetComponent<BenefitActivityExchangeLogic>();
                // Each successful exchange uses up one repeat; the row is removed when none are
                // left.
                _newActivityConf.leftRepeatTimes--;
                logic.setLeftTimes();
                if (_newActivityConf.leftRepeatTimes == 0)      //当剩余次数为0时，则删除该item
                {
                    _newActivityConf.HasGetReward = true;
                    rightDragPanel.removeChild(childRightRewardItem);
                    UnityEngine.Object.DestroyObject(childRightRewardItem);

                    UnityUtility.ResetScrollListView(rightActivityView.gameObject, rightActivityView.gameObject);
                    updateAllItems(rightDragPanel, rightDragPanel.ItemMaxCount - 1);


                    // Checked after the count was reduced, so 0 means the removed row was the last
                    // one.
                    if (rightDragPanel.ItemMaxCount < 1)//没有其他items了
                    {
                        delTitle(_newActivityConf.TitleType);
                        obj = null;    //当删除了该标题时，该obj指向为空
                    }
                }
            }

            foreach (NewActivityCondition _condition in _newActivityConf.ConditionList)
            {
                // Each condition's Target and FinishValue are passed to DeleteItemFromConfigID,
                // once per successful exchange.
                Singleton<GlobalMG>.Ins.m_PlayDataController.DeleteItemFromConfigID(_condition.Target, _condition.FinishValue);
            }
            //刷新右侧列表中是否有交换物品的红点
            if (obj != null)
            {
                // The title's red point stays on while any remaining exchange row can still be
                // rewarded.
                obj.GetComponent<BenefitActivityItem>().setShowRedPointState(IsHasExchangeActivityDone());
            }
        }
        else
        {
            // Covers the recharge package and other show types: the whole title goes away and the
            // package panel is hidden.
            delTitle(_newActivityConf.TitleType);
            RechargePackage.SetActive(false);
        }
    }

    //刷新右侧列表里的数据（）
    bool IsHasExchangeActivityDone()
    {
        int childCount = rightDragPanel.transform.childCount;
        bool result = false;
        for (int i = 0; i < childCount; i++)
        {
            GameObject child = rightDragPanel.GetChildObject(i);
            if (child == null)
            {
                continue;
            }
            BenefitActivityExchangeLogic logic = child.GetComponent<BenefitActivityExchangeLogic>();
            int activityID = logic.getActivityId();
            NewActivityConf _config = Singleton<NewActivityMG>.Ins.getConfigById(activityID);
            bool isExchange = Singleton<NewActivityMG>.Ins.canBeReward(_config);
            logic.refreshState(isExchange);
            if (isExchange)
            {
                result = true;
            }
        }
        return result;
    }

    /// <summary>
    /// Orders by ascending ID; used by list.Sort in showDetailInfoRight.
    /// </summary>
    int CompareByIDValue(NewActivityConf a, NewActivityConf b)
    {
        if (a.ID < b.ID)
        {
            return -1;
        }
        else if (a.ID == b.ID)
        {
            return 0;
        }
        else
        {
            return 1;
        }
    }

    /// <summary>
    /// Puts a done-but-unclaimed a before b, otherwise a done-but-unclaimed b before a, and treats
    /// the rest as equal.
    /// </summary>
    int Compare(NewActivityConf a, NewActivityConf b)
    {
        if (a.HasDone && !a.HasGetReward)
        {
            return -1;
        }
        else if (b.HasDone && !b.HasGetReward)
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// Builds the rank text from the first activity's first condition; an empty list gives an empty
    /// string.
    /// </summary>
    string GetRankString(List<NewActivityConf> config)
    {
        string result = string.Empty;

        if (config.Count <= 0)
        {
            return result;
        }

        ActivityRankType rankType = (ActivityRankType)config[0].ConditionList[0].Target;
        int rank = config[0].ConditionList[0].currentValue;

        switch (rankType)
        {
            case ActivityRankType.GuildRank:
                {
                    // Above 10000 the key without a rank number is used, e.g. GuildRank 20000
                    // gives NewActivity_005 with the guild name, while rank 12 gives
                    // NewActivity_001 with 12 and the guild name.
                    if (rank > 10000)
                    {
                        result = string.Format(Localization.instance.Get("NewActivity_005"), Singleton<DataCenter>.Ins.m_GuildData.getMyGuildDetailInfo().guildname);
                    }
                    else
                    {
                        result = string.Format(Localization.instance.Get("NewActivity_001"), rank, Singleton<DataCenter>.Ins.m_GuildData.getMyGuildDetailInfo().guildname);
                    }
                }
                break;
            case ActivityRankType.GuildBossDamageRank:
                {
                    if (rank > 10000)
                    {
                        result = string.Format(Localization.instance.Get("NewActivity_006"), Singleton<DataCenter>.Ins.m_GuildData.getMyGuildDetailInfo().guildname);
                    }
                    else
                    {
                        result = string.Format(Localization.instance.Get("NewActivity_003"), rank, Singleton<DataCenter>.Ins.m_GuildData.getMyGuildDetailInfo().guildname);
                    }
                }
                break;
        }
        return result;
    }

    /// <summary>
    /// Same rank text as the list overload, for one config; its ConditionList must not be empty,
    /// and rank kinds other than the two guild rankings give an empty string.
    /// </summary>
    string GetRankString(NewActivityConf config)
    {
        string result = string.Empty;

        ActivityRankType rankType = (ActivityRankType)config.ConditionList[0].Target;
        int rank = config.ConditionList[0].currentValue;

        switch (rankType)
        {
            case ActivityRankType.GuildRank:
                {
                    if (rank > 10000)
                    {
                        result = string.Format(Localization.instance.Get("NewActivity_005"), Singleton<DataCenter>.Ins.m_GuildData.getMyGuildDetailInfo().guildname);
                    }
                    else
                    {
                        result = string.Format(Localization.instance.Get("NewActivity_001"), rank, Singleton<DataCenter>.Ins.m_GuildData.getMyGuildDetailInfo().guildname);
                    }
                }
                break;
            case ActivityRankType.GuildBossDamageRank:
                {
                    if (rank > 10000)
                    {
                        result = string.Format(Localization.instance.Get("NewActivity_006"), Singleton<DataCenter>.Ins.m_GuildData.getMyGuildDetailInfo().guildname);
                    }
                    else
                    {
                        result = string.Format(Localization.instance.Get("NewActivity_003"), rank, Singleton<DataCenter>.Ins.m_GuildData.getMyGuildDetailInfo().guildname);
                    }
                }
                break;
        }

        return result;
    }


    /// <summary>Shows the rows of the title again when it is the one shown.</summary>
    public void UpdateChildAllItems(int _titleType)
    {
        if (preSelectedItemLeft != null && preSelectedItemLeft.GetComponent<BenefitActivityItem>().NewActivityTitleType == _titleType)
        {
            // The selected row is passed so its red point is recomputed along with the rows.
            showDetailInfoRight(_titleType, preSelectedItemLeft.GetComponent<BenefitActivityItem>());
        }
    }
}
