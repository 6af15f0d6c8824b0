/*
 * Drives the friend-invite panel, which has four tabs: Facebook friends that can be invited,
 * friends already invited, invite rewards, and entering someone's invitation code. Awake
 * subscribes to NotificationMG events and asks for the Facebook list when logged in. Start asks
 * for the invited list when it is not yet known, and builds the reward list from config. Each load
 * callback builds six row objects in its drag panel, registers a per-row bind callback and calls
 * UpdateAllItems. That refreshes a tab only while its node is active and swaps the node for its
 * notice label when the list is empty. Tab checkboxes call ResetNodeState before showing their own
 * node, and success events prune the lists in place.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FriendInvitePanelLogic : MonoBehaviour
{
    public GameObject BackBtn;
    public UICheckbox InviteCheckBox;
    public UICheckbox HasInvitedCheckBox;
    public UICheckbox InviteRewardCheckBox;
    public UICheckbox InputInvitationCodeCheckBox;

    public UIButton FacebookFeedBtn;

    public GameObject InviteNode;
    public UIDraggablePanelEx InviteDragPanelEx;
    public UILabel InviteNodeLabel;
    public UIButton InviteBtn;

    public GameObject HasInvitedNode;
    public UIDraggablePanelEx HasInvitedDragPanelEx;
    public UILabel FriendsNumLabel;

    public GameObject InviteRewardNode;
    public UIDraggablePanelEx InviteRewardDragPanelEx;

    public GameObject InputInvitationCodeNode;
    public UILabel InputInvitationCodeNodeLabel;
    public UIInput InputInvitationCodeNodeInput;
    public UIButton ConfirmBtn;

    public UILabel InvitationCodeLabel;
    public UILabel TitleLabel;

    public GameObject NoticeLabelNode;
    public UILabel NoticeInviteLabel;
    public UILabel NoticeHasInviteLabel;
    public UILabel HasInputInvitationLabel;
    public UILabel NoticeInviteRewardLabel;

    /// <summary>
    /// Facebook friends shown on the invite tab; replaced by each loaded list and shrunk as invites
    /// succeed.
    /// </summary>
    private List<FacebookData> m_CanInviteList = new List<FacebookData>();
    /// <summary>
    /// Invited-friends data from the Get_My_Invite_Info event; it stays null until that event
    /// arrives, and the has-invited refresh and its row binding skip their work while it is null.
    /// </summary>
    private Cmd.RoleInviteInfo m_InviteInfo;
    /// <summary>
    /// Friends ticked for inviting, kept unique by Id; cleared on entering the invite tab and after
    /// a successful invite.
    /// </summary>
    private List<FacebookData> m_SelectedInviteList = new List<FacebookData>();
    /// <summary>
    /// Reward configs in display order; built once from the config table, then shrunk as rewards
    /// are received and reordered so claimable ones come first.
    /// </summary>
    private List<InviteFriendConfig> m_InviteRewardList;
    /// <summary>
    /// Last text read from the code input by OnConfirmInvitaionCodeSuccess.
    /// </summary>
    private string inputInvitationCode = string.Empty;


    private void Awake()
    {
        // Listeners are registered before any request below, so a reply raised during a request
        // call still finds its handler.
        Singleton<NotificationMG>.Ins.AddListener<List<FacebookData>>(AllEvent.Get_Can_Invite_FaceBook_Friends_List, LoadInviteDataSuccess);
        Singleton<NotificationMG>.Ins.AddListener<Cmd.RoleInviteInfo>(AllEvent.Get_My_Invite_Info, LoadHasInvitedDataSuccess);

        Singleton<NotificationMG>.Ins.AddListener<FacebookData, bool>(AllEvent.Select_Invite_Friend, OnSelectInviteFriend);
        Singleton<NotificationMG>.Ins.AddListener<List<string>>(AllEvent.Invite_FaceBook_Success, OnInviteFriendSuccess);

        Singleton<NotificationMG>.Ins.AddListener<int>(AllEvent.Get_Invite_Reward_Success, OnGetInviteRewardSuccess);
        Singleton<NotificationMG>.Ins.AddListener(AllEvent.Confirm_Invitation_Code, OnConfirmInvitaionCodeSuccess);
        Singleton<NotificationMG>.Ins.AddListener<string, Texture>(AllEvent.Get_FaceBook_Friend_Head_Texture, RefreshHeadTexture);

        UIEventListener.Get(BackBtn).onClick = OnBackBtnClick;
        UIEventListener.Get(InviteBtn.gameObject).onClick = OnInviteBtnClick;
        UIEventListener.Get(ConfirmBtn.gameObject).onClick = OnConfirmBtnClick;
        UIEventListener.Get(FacebookFeedBtn.gameObject).onClick = OnFacebookFeedBtnClick;

        setText();

        // Without a Facebook login the invite tab and the feed button are hidden and no friend
        // list is requested here.
        if (Singleton<DataCenter>.Ins.m_FriendData.IsFacebookLogin())
        {
            Singleton<GlobalMG>.Ins.m_FriendController.GetCanInviteFBFriendList();
            InviteCheckBox.gameObject.SetActive(true);
            FacebookFeedBtn.gameObject.SetActive(true);
        }
        else
        {
            InviteCheckBox.gameObject.SetActive(false);
            FacebookFeedBtn.gameObject.SetActive(false);
        }
    }

    private void Start()
    {
        // Start runs after Awake, so the invite info may already have arrived through the event;
        // it is requested only when it has not.
        if (m_InviteInfo == null)
        {
            Singleton<GlobalMG>.Ins.m_FriendController.GetHasInvitedFriendsList();
        }

        // Rewards come from the local config table, so this list is built right away instead of
        // waiting on an event.
        LoadRewardDataSuccess();
    }

    private void OnDestroy()
    {
        // Each removal must match its AddListener in event, type arguments and handler.
        Singleton<NotificationMG>.Ins.RemoveListener<List<FacebookData>>(AllEvent.Get_Can_Invite_FaceBook_Friends_List, LoadInviteDataSuccess);
        Singleton<NotificationMG>.Ins.RemoveListener<Cmd.RoleInviteInfo>(AllEvent.Get_My_Invite_Info, LoadHasInvitedDataSuccess);

        Singleton<NotificationMG>.Ins.RemoveListener<FacebookData, bool>(AllEvent.Select_Invite_Friend, OnSelectInviteFriend);
        Singleton<NotificationMG>.Ins.RemoveListener<List<string>>(AllEvent.Invite_FaceBook_Success, OnInviteFriendSuccess);

        Singleton<NotificationMG>.Ins.RemoveListener<int>(AllEvent.Get_Invite_Reward_Success, OnGetInviteRewardSuccess);
        Singleton<NotificationMG>.Ins.RemoveListener(AllEvent.Confirm_Invitation_Code, OnConfirmInvitaionCodeSuccess);
        Singleton<NotificationMG>.Ins.RemoveListener<string, Texture>(AllEvent.Get_FaceBook_Friend_Head_Texture, RefreshHeadTexture);
    }

    private void setText()
    {
        InvitationCodeLabel.text = Localization.instance.Get("Friend_Invite_005");
        // The player's own invitation code: PlayerId XORed with a fixed constant, cast to uint and
        // printed as uppercase hexadecimal. OnConfirmInvitaionCodeSuccess and
        // OnFacebookFeedBtnClick apply the same transform.
        TitleLabel.text = string.Format(Localization.instance.Get("Friend_Invite_004"), string.Format("{0:X}", (uint)(538249000 ^ Singleton<DataCenter>.Ins.m_PlayerData.PlayerId)));

        // Each checkbox and button caption lives in a child object named Label.
        UnityUtility.SetChildObjectValue(InviteCheckBox.gameObject, "Label", Localization.instance.Get("Friend_Invite_006"));
        UnityUtility.SetChildObjectValue(HasInvitedCheckBox.gameObject, "Label", Localization.instance.Get("Friend_Invite_007"));
        UnityUtility.SetChildObjectValue(InviteRewardCheckBox.gameObject, "Label", Localization.instance.Get("Friend_Invite_008"));
        UnityUtility.SetChildObjectValue(InputInvitationCodeCheckBox.gameObject, "Label", Localization.instance.Get("Friend_Invite_012"));
        UnityUtility.SetChildObjectValue(InviteBtn.gameObject, "Label", Localization.instance.Get("Friend_Invite_017"));
        InviteNodeLabel.text = Localization.instance.Get("Friend_Invite_016");
        InputInvitationCodeNodeLabel.text = Localization.instance.Get("Friend_Invite_013");
        UnityUtility.SetChildObjectValue(ConfirmBtn.gameObject, "Label", Localization.instance.Get("Friend_Invite_014"));

        NoticeInviteLabel.text = Localization.instance.Get("Friend_Invite_018");
        NoticeHasInviteLabel.text = Localization.instance.Get("Friend_Invite_021");
        NoticeInviteRewardLabel.text = Localization.instance.Get("Friend_Invite_024");

        UnityUtility.SetChildObjectValue(FacebookFeedBtn.gameObject, "Label", Localization.instance.Get("Friend_Invite_027"));
    }

    /// <summary>
    /// Hides every tab node and every notice label, so the tab being activated can show only its
    /// own.
    /// </summary>
    private void ResetNodeState()
    {
        InviteNode.SetActive(false);
        HasInvitedNode.SetActive(false);
        InviteRewardNode.SetActive(false);
        InputInvitationCodeNode.SetActive(false);

        NoticeInviteLabel.gameObject.SetActive(false);
        HasInputInvitationLabel.gameObject.SetActive(false);
        NoticeHasInviteLabel.gameObject.SetActive(false);
        NoticeInviteRewardLabel.gameObject.SetActive(false);
    }

    private void LoadInviteDataSuccess(List<FacebookData> _list)
    {
        DebugEx.Info("LoadInviteDataSuccess......");

        // The incoming list object itself is kept, so later removals act on that same list.
        m_CanInviteList = _list;

        GameObject _itemPrefab = Singleton<InputOutputMG>.Ins.LoadResource("Prefab/UI/FriendPanel/InviteFriendItem");

        // Creates six row objects from the prefab and registers them with the drag panel;
        // ScrollItemDataChange1 then binds rows to list indices. Each call adds six more rows.
        for (int i = 0; i < 6; ++i)
        {
            GameObject _item = NGUITools.AddChild(InviteDragPanelEx.gameObject, _itemPrefab, true);
            InviteDragPanelEx.AddChildGameObject(_item);
        }

        InviteDragPanelEx.SetItemDataUpdate(ScrollItemDataChange1);
        // Shows nothing unless the invite tab is already active; otherwise activating the tab
        // refreshes it later.
        UpdateAllItems(FriendInvitePanelCheckType.Invite);
    }

    private void LoadHasInvitedDataSuccess(Cmd.RoleInviteInfo info)
    {
        m_InviteInfo = info;

        GameObject _itemPrefab = Singleton<InputOutputMG>.Ins.LoadResource("Prefab/UI/FriendPanel/HasInvitedFriendItem");

        for (int i = 0; i < 6; ++i)
        {
            GameObject _item = NGUITools.AddChild(HasInvitedDragPanelEx.gameObject, _itemPrefab, true);
            HasInvitedDragPanelEx.AddChildGameObject(_item);
        }

        HasInvitedDragPanelEx.SetItemDataUpdate(ScrollItemDataChange2);
        // Both the has-invited and reward tabs are refreshed once the info arrives; each does
        // nothing unless its node is active.
        UpdateAllItems(FriendInvitePanelCheckType.HasInvite);
        UpdateAllItems(FriendInvitePanelCheckType.InviteReward);
    }

    /// <summary>
    /// Builds the reward rows. The config list is created only on the first call, so removals made
    /// later by UpdateAllItems and OnGetInviteRewardSuccess persist.
    /// </summary>
    private void LoadRewardDataSuccess()
    {

        GameObject _itemPrefab = Singleton<InputOutputMG>.Ins.LoadResource("Prefab/UI/FriendPanel/FriendInviteRewardItem");

        for (int i = 0; i < 6; ++i)
        {
            GameObject _item = NGUITools.AddChild(InviteRewardDragPanelEx.gameObject, _itemPrefab, true);
            InviteRewardDragPanelEx.AddChildGameObject(_item);
        }

        if (m_InviteRewardList == null)
        {
            m_InviteRewardList = new List<InviteFriendConfig>();
            Dictionary<int, InviteFriendConfig> config = Singleton<ConfigMG>.Ins.m_InviteFriendTable.GetConfig();
            foreach (int key in config.Keys)
            {
                m_InviteRewardList.Add(config[key]);
            }

            // Sorted by ID descending, e.g. IDs 1, 3, 2 become 3, 2, 1, so the dictionary's key
            // order does not matter.
            m_InviteRewardList.Sort(delegate(InviteFriendConfig a, InviteFriendConfig b)
            {
                if (a.ID > b.ID)
                {
                    return -1;
                }
                else if (a.ID < b.ID)
                {
                    return 1;
                }

                return 0;
            });
        }

        InviteRewardDragPanelEx.SetItemDataUpdate(ScrollItemDataChange3);
        UpdateAllItems(FriendInvitePanelCheckType.InviteReward);
    }

    private void ScrollItemDataChange1(GameObject go, int iObjectIndex, int iInDataIndex)
    {
        // iInDataIndex indexes m_CanInviteList, and the tick state is looked up in
        // m_SelectedInviteList, so the row's tick reflects the current selection.
        go.GetComponent<InviteFriendItemLogic>().setData(m_CanInviteList[iInDataIndex], IsHasSelectedToInvite(m_CanInviteList[iInDataIndex].Id));
    }

    private void ScrollItemDataChange2(GameObject go, int iObjectIndex, int iInDataIndex)
    {
        // Rows are bound only once the invite info exists.
        if (m_InviteInfo != null)
        {
            go.GetComponent<HasInviteFriendItemLogic>().setData(m_InviteInfo.my_invite_list[iInDataIndex]);
        }
    }

    private void ScrollItemDataChange3(GameObject go, int iObjectIndex, int iInDataIndex)
    {
        go.GetComponent<FriendInviteRewardItemLogic>().setData(m_InviteRewardList[iInDataIndex]);
    }

    /// <summary>
    /// Refreshes the one tab chosen by type; None, the default, matches no branch and does nothing.
    /// Each list branch sets the panel's item count, redraws all rows and toggles the tab node
    /// against its notice label.
    /// </summary>
    private void UpdateAllItems(FriendInvitePanelCheckType type = FriendInvitePanelCheckType.None)
    {
        if (type == FriendInvitePanelCheckType.Invite)
        {
            // Runs only while the tab node is active, which the tab checkbox handler ensures; an
            // empty list then hides the node and shows the notice instead.
            if (InviteDragPanelEx != null && InviteNode.activeSelf == true)
            {
                InviteDragPanelEx.ItemMaxCount = m_CanInviteList.Count;

                if (m_CanInviteList.Count == 0)
                {
                    InviteNode.SetActive(false);
                    NoticeInviteLabel.gameObject.SetActive(true);
                }
                else
                {
                    InviteNode.SetActive(true);
                    NoticeInviteLabel.gameObject.SetActive(false);
                }

                InviteDragPanelEx.UpdateAllItems(true);
            }
        }
        else if (type == FriendInvitePanelCheckType.HasInvite)
        {
            // Needs the node active and the invite info loaded. The count label formats
            // Friend_Invite_028 with the number of invited entries, e.g. 3 entries give 3.
            if (HasInvitedDragPanelEx != null && HasInvitedNode.activeSelf == true && m_InviteInfo != null)
            {
                HasInvitedDragPanelEx.ItemMaxCount = m_InviteInfo.my_invite_list.Count;
                HasInvitedDragPanelEx.UpdateAllItems(true);

                if (m_InviteInfo.my_invite_list.Count > 0)
                {
                    HasInvitedNode.SetActive(true);
                    NoticeHasInviteLabel.gameObject.SetActive(false);

                    FriendsNumLabel.text = string.Format(Localization.instance.Get("Friend_Invite_028"), m_InviteInfo.my_invite_list.Count);
                    FriendsNumLabel.gameObject.SetActive(true);
                }
                else
                {
                    HasInvitedNode.SetActive(false);
                    NoticeHasInviteLabel.gameObject.SetActive(true);

                    FriendsNumLabel.gameObject.SetActive(false);
                }
            }
        }
        else if (type == FriendInvitePanelCheckType.InviteReward)
        {
            if (InviteRewardDragPanelEx != null && InviteRewardNode.activeSelf == true)
            {
                // Rewards already received, listed by ID in recved_invite_reward, are removed from
                // m_InviteRewardList for good, since that list is not rebuilt.
                FriendData friendData = Singleton<DataCenter>.Ins.m_FriendData;
                if (friendData.m_myInviteInfo != null)
                foreach (int id in friendData.m_myInviteInfo.recved_invite_reward)
                {
                    for (int i = 0; i < m_InviteRewardList.Count; ++i)
                    {
                        if (id == m_InviteRewardList[i].ID)
                        {
                            m_InviteRewardList.Remove(m_InviteRewardList[i]);
                            break;
                        }
                    }
                }

                // Claimable rewards are moved to the front: they are collected, removed, then each
                // is inserted at index 0, which reverses their order. With IDs 5, 4, 3, 2, 1 and
                // rewards 4 and 2 claimable, the list becomes 5, 3, 1 and then 2, 4, 5, 3, 1.
                List<InviteFriendConfig> list = new List<InviteFriendConfig>();
                for (int i = 0; i < m_InviteRewardList.Count; ++i)
                {
                    if (friendData.ifCanReward(m_InviteRewardList[i]) == true)
                    {
                        list.Add(m_InviteRewardList[i]);
                    }
                }

                foreach (InviteFriendConfig iConfig in list)
                {
                    for (int i = 0; i < m_InviteRewardList.Count; ++i)
                    {
                        if (iConfig.ID == m_InviteRewardList[i].ID)
                        {
                            m_InviteRewardList.RemoveAt(i);
                            break;
                        }
                    }
                }

                foreach (InviteFriendConfig iConfig in list)
                {
                    m_InviteRewardList.Insert(0, iConfig);
                }

                InviteRewardDragPanelEx.ItemMaxCount = m_InviteRewardList.Count;
                InviteRewardDragPanelEx.UpdateAllItems(true);

                if (m_InviteRewardList.Count > 0)
                {
                    InviteRewardNode.SetActive(true);
                    NoticeInviteRewardLabel.gameObject.SetActive(false);
                }
                else
                {
                    InviteRewardNode.SetActive(false);
                    NoticeInviteRewardLabel.gameObject.SetActive(true);
                }
            }
        }
        else if (type == FriendInvitePanelCheckType.InputInvitationCode)
        {
            // For the code tab this reuses the confirm handler, which chooses between the input
            // and the already-entered message.
            if (InputInvitationCodeNode.activeSelf == true)
            {
                OnConfirmInvitaionCodeSuccess();
            }
        }
    }

    /// <summary>
    /// The id and texture are not used; the whole invite list is redrawn whenever any head texture
    /// arrives.
    /// </summary>
    private void RefreshHeadTexture(string id, Texture tex)
    {
        UpdateAllItems(FriendInvitePanelCheckType.Invite);
    }

    /// <summary>
    /// Keeps m_SelectedInviteList in step with row ticks: a select adds the friend unless its Id is
    /// already present, and a deselect removes entries with that Id.
    /// </summary>
    private void OnSelectInviteFriend(FacebookData data, bool select)
    {
        if (select == true)
        {
            foreach (FacebookData iFriendData in m_SelectedInviteList)
            {
                if (data.Id == iFriendData.Id)
                {
                    return;
                }
            }

            m_SelectedInviteList.Add(data);
        }
        else
        {
            for (int i = 0; i < m_SelectedInviteList.Count; ++i)
            {
                if (m_SelectedInviteList[i].Id == data.Id)
                {
                    m_SelectedInviteList.RemoveAt(i);
                }
            }
        }
    }

    private void OnInviteFriendSuccess(List<string> _idList)
    {
        // Removes every friend whose Id appears in _idList; the --i after RemoveAt re-checks the
        // element that shifted into slot i. With A, B, C and A, B invited, A goes at 0, i returns
        // to 0, then B is at 0 and goes too, leaving C.
        for (int i = 0; i < m_CanInviteList.Count; ++i)
        {
            foreach (string id in _idList)
            {
                if (m_CanInviteList[i].Id == id)
                {
                    m_CanInviteList.RemoveAt(i);
                    --i;
                    break;
                }
            }
        }

        // The selection is cleared because the invited friends are no longer in the list.
        m_SelectedInviteList.Clear();
        UpdateAllItems(FriendInvitePanelCheckType.Invite);
    }

    /// <summary>
    /// Drops the received reward by ID and redraws the reward tab directly, without the claimable
    /// reorder of UpdateAllItems and without checking whether the tab is active.
    /// </summary>
    private void OnGetInviteRewardSuccess(int id)
    {
        for (int i = 0; i < m_InviteRewardList.Count; ++i)
        {
            if (m_InviteRewardList[i].ID == id)
            {
                m_InviteRewardList.RemoveAt(i);
                break;
            }
        }

        InviteRewardDragPanelEx.ItemMaxCount = m_InviteRewardList.Count;
        InviteRewardDragPanelEx.UpdateAllItems(true);

        if (m_InviteRewardList.Count > 0)
        {
            InviteRewardNode.SetActive(true);
            NoticeInviteRewardLabel.gameObject.SetActive(false);
        }
        else
        {
            InviteRewardNode.SetActive(false);
            NoticeInviteRewardLabel.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Runs both on the confirm event and when the code tab opens. If the invite info names an
    /// inviter, that id is shown in the same hex form as the player's own code and the input is
    /// hidden. Otherwise a non-empty input is echoed back; with neither, the input stays visible.
    /// </summary>
    private void OnConfirmInvitaionCodeSuccess()
    {
        inputInvitationCode = InputInvitationCodeNodeInput.text;

        if (Singleton<DataCenter>.Ins.m_FriendData.m_myInviteInfo != null && Singleton<DataCenter>.Ins.m_FriendData.m_myInviteInfo.inviter != 0)
        {
            HasInputInvitationLabel.gameObject.SetActive(true);
            InputInvitationCodeNode.SetActive(false);

            HasInputInvitationLabel.text = string.Format(Localization.instance.Get("Friend_Invite_015"), string.Format("{0:X}", (uint)(538249000 ^ Singleton<DataCenter>.Ins.m_FriendData.m_myInviteInfo.inviter)));
        }
        else
        {
            if (string.IsNullOrEmpty(inputInvitationCode) == false)
            {
                HasInputInvitationLabel.gameObject.SetActive(true);
                InputInvitationCodeNode.SetActive(false);

                HasInputInvitationLabel.text = string.Format(Localization.instance.Get("Friend_Invite_015"), inputInvitationCode);
            }
        }
    }

    /// <summary>
    /// Linear search by Id through the current selection.
    /// </summary>
    private bool IsHasSelectedToInvite(string inviteId)
    {
        foreach (FacebookData iFriendData in m_SelectedInviteList)
        {
            if (iFriendData.Id == inviteId)
            {
                return true;
            }
        }

        return false;
    }

    private void OnBackBtnClick(GameObject obj)
    {
        UiFactory.Ins.UnshowUI(gameObject, UIEffectType.None);
    }

    /// <summary>
    /// Sends the Ids of all ticked friends in selection order; an empty selection is still sent.
    /// </summary>
    private void OnInviteBtnClick(GameObject obj)
    {
        List<string> _inviteIdList = new List<string>();

        foreach (FacebookData iFriendData in m_SelectedInviteList)
        {
            _inviteIdList.Add(iFriendData.Id);
        }

        Singleton<GlobalMG>.Ins.m_FriendController.InviteFBFriends(_inviteIdList);
    }

    private void OnConfirmBtnClick(GameObject obj)
    {
        string invitationCode = InputInvitationCodeNodeInput.text;
        // Only an exactly empty input is skipped.
        if (invitationCode == string.Empty)
        {
            return;
        }

        Singleton<GlobalMG>.Ins.m_FriendController.SendActivateInvitationCodeRequest(invitationCode);
    }

    /// <summary>
    /// Posts a feed whose link and picture come from the current platform config and whose caption
    /// holds the player's hex invitation code; the fourth argument is an empty string.
    /// </summary>
    private void OnFacebookFeedBtnClick(GameObject obj)
    {
        string link = Singleton<GlobalMG>.Ins.m_IThirdPlatformLoginMG.GetCurrentConfig().FBShareLink;
        string name = Localization.instance.Get("Friend_Invite_025");
        string caption = string.Format(Localization.instance.Get("Friend_Invite_026"), string.Format("{0:X}", (uint)(538249000 ^ Singleton<DataCenter>.Ins.m_PlayerData.PlayerId)));
        string picture = Singleton<GlobalMG>.Ins.m_IThirdPlatformLoginMG.GetCurrentConfig().FBSharePicLink;

        Singleton<GlobalMG>.Ins.m_FriendController.FeedToFBFriends(link, name, caption, string.Empty, picture);
    }

    private void OnInviteCheckBoxActivate(bool IsActivate)
    {
        // The checkbox also reports deactivation; only activation switches tabs.
        if (IsActivate == false)
        {
            return;
        }

        ResetNodeState();

        // Selection is cleared and the node made active before UpdateAllItems, whose invite branch
        // requires the node to be active.
        m_SelectedInviteList.Clear();
        InviteNode.SetActive(true);

        UpdateAllItems(FriendInvitePanelCheckType.Invite);
    }

    private void OnHasInvitedCheckBoxActivate(bool IsActivate)
    {
        if (IsActivate == false)
        {
            return;
        }

        ResetNodeState();

        // The node must be active before UpdateAllItems, or the refresh is skipped.
        HasInvitedNode.SetActive(true);
        UpdateAllItems(FriendInvitePanelCheckType.HasInvite);
    }

    private void OnInviteRewardCheckBoxActivate(bool IsActivate)
    {
        if (IsActivate == false)
        {
            return;
        }

        ResetNodeState();
        // Activating the node first lets the reward branch run and reorder the list.
        InviteRewardNode.SetActive(true);
        UpdateAllItems(FriendInvitePanelCheckType.InviteReward);
    }

    private void OnInputInvitationCodeCheckBoxActivate(bool IsActivate)
    {
        if (IsActivate == false)
        {
            return;
        }

        ResetNodeState();
        InputInvitationCodeNode.SetActive(true);

        // Shows either the already-entered code or the input.
        OnConfirmInvitaionCodeSuccess();
    }
}
