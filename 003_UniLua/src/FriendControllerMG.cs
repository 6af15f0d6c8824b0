/*
 * Client-side friend controller. It sends friend requests (add, delete, search, recommend, praise,
 * praise rewards, invitation codes, platform friend lookups) to the main server and handles the
 * replies, which arrive as NotificationMG events. Replies update the shared friend data in
 * DataCenter. Pending work lives in single fields: the last add target, the last delete id and one
 * completion callback, so a new request replaces the previous one's callback. A friend challenge
 * is a chain of requests: own team, enemy role info, enemy team, team editor, enemy items, enter
 * request, start broadcast. Each step registers a one-shot listener that its handler removes
 * before the next step begins.
 */
using UnityEngine;
using System.Text;
using System;
using Cmd;
using ProtoBuf;
using System.Collections.Generic;

public class FriendControllerMG : IFriendController
{
    /// <summary>
    /// Receives name-search results in OnRecieveNewFriendInfor. Replaced on every
    /// SearchFriendByName call.
    /// </summary>
    SearchFriendByNameCallBack _searchFriendByNameCallBack;
    SearchFriendByNameCallBack _searchRecommandFriendCallBack;
    /// <summary>
    /// Shared completion callback for both adds and deletes; it is not cleared after use.
    /// </summary>
    FriendAddSuccessCallBack _friendAddSuccess;
    /// <summary>
    /// Role given to the SimpleRole overload of AddNewFriend. It is null after a uid-only add, so
    /// the success handler reloads the whole list instead of inserting locally.
    /// </summary>
    Cmd.SimpleRole _currentAddFriend;
    /// <summary>
    /// uid of the friend being challenged, read by the later steps of the challenge chain.
    /// </summary>
    int _currentChallangeFriendId;
    /// <summary>
    /// 0 means no deletion is pending; OnFriendDelSuccess resets it to 0.
    /// </summary>
    int _currentDelFriendID;
    /// <summary>
    /// True after a friend list reply is processed, false once a reload is requested after a
    /// uid-only add.
    /// </summary>
    bool _finishGetFriend;

    /// <summary>
    /// Build the controller through this method so the reply listeners are registered; a bare
    /// instance never hears from the server.
    /// </summary>
    public static FriendControllerMG Initialize()
    {
        FriendControllerMG controller = new FriendControllerMG();
        controller.SetEventListener();
        return controller;
    }

    private void SetEventListener()
    {
        Singleton<NotificationMG>.Ins.AddListener<Cmd.RoleFriendInfo>(AllEvent.Friend_Recieve_Friend_List, OnRecieveFriendList);
        Singleton<NotificationMG>.Ins.AddListener<Cmd.SimpleRole_List>(AllEvent.Friend_Recieve_New_Friend, OnRecieveNewFriendInfor);
        // A Friend_Refresh_Friend_List event triggers a fresh list request via RefreshFriendList.
        Singleton<NotificationMG>.Ins.AddListener(AllEvent.Friend_Refresh_Friend_List, RefreshFriendList);
        Singleton<NotificationMG>.Ins.AddListener(AllEvent.Friend_Add_Success, OnFriendAddSuccess);
        Singleton<NotificationMG>.Ins.AddListener(AllEvent.Friend_Del_Success, OnFriendDelSuccess);
        Singleton<NotificationMG>.Ins.AddListener<Cmd.SimpleRole_List>(AllEvent.Friend_Recieve_Recommend_Friend, OnRecieveRecommandFriendList);
        Singleton<NotificationMG>.Ins.AddListener<List<FacebookData>>(AllEvent.Get_Has_Authorize_FaceBook_Friends_List, OnReceiveHasAuthorizeFBFriendList);
        Singleton<NotificationMG>.Ins.AddListener<List<FacebookData>>(AllEvent.Get_Can_Invite_FaceBook_Friends_List, OnReceiveCanInviteFBFriendList);
        Singleton<NotificationMG>.Ins.AddListener<List<string>>(AllEvent.Invite_FaceBook_Success, OnInviteFBFriendsSuccess);
    }

    /// <summary>
    /// Adds by uid alone. Because no role data is stored, a success triggers a full list reload.
    /// The capacity check compares the current friend count with the VIP limit: with a limit of 30
    /// and 30 friends, alert 210100060 is shown and nothing is sent.
    /// </summary>
    public void AddNewFriend(int uid, FriendAddSuccessCallBack callback)
    {
        //增加是否满过好友人数的判断
        if (Singleton<DataCenter>.Ins.m_FriendData.m_FriendSimpleData.Count >= Singleton<GlobalMG>.Ins.m_VIPController.GetVIPData(VIPDataType.MaxNumOfFriends))
        {
            BaseMonoMG<AlertMsgData>.Ins.addPopGameAlert(ProvisoAlertType.kProvisoNoneAlert, GameAlertType.kPopNormal, MsgAlertType.kNone, new CombatEventData(210100060));
            return;
        }

        ChatProtocol.RoleUid_Request request = new ChatProtocol.RoleUid_Request();
        request.uid = uid;
        BaseMonoMG<NetMG>.Ins.SendToMainSrv<ChatProtocol.RoleUid_Request>(Net.NetProtocol.CP_ADD_FRIEND, request);
        _currentAddFriend = null;
        _friendAddSuccess = callback;
    }

    /// <summary>
    /// Same capacity check as the uid overload. Keeping the role lets OnFriendAddSuccess insert it
    /// into the friend dictionary without a reload.
    /// </summary>
    public void AddNewFriend(Cmd.SimpleRole friendInfor, FriendAddSuccessCallBack callback)
    {
        //增加是否满过好友人数的判断
        if (Singleton<DataCenter>.Ins.m_FriendData.m_FriendSimpleData.Count >= Singleton<GlobalMG>.Ins.m_VIPController.GetVIPData(VIPDataType.MaxNumOfFriends))
        {
            BaseMonoMG<AlertMsgData>.Ins.addPopGameAlert(ProvisoAlertType.kProvisoNoneAlert, GameAlertType.kPopNormal, MsgAlertType.kNone, new CombatEventData(210100060));
            return;
        }

        ChatProtocol.RoleUid_Request request = new ChatProtocol.RoleUid_Request();
        request.uid = friendInfor.uid;
        BaseMonoMG<NetMG>.Ins.SendToMainSrv<ChatProtocol.RoleUid_Request>(Net.NetProtocol.CP_ADD_FRIEND, request);
        _currentAddFriend = friendInfor;
        _friendAddSuccess = callback;
    }

    /// <summary>
    /// Reuses the add callback field, so a pending add callback is replaced. The uid is kept for
    /// local removal when the server confirms.
    /// </summary>
    public void DeleteFriend(int uid, FriendAddSuccessCallBack callback)
    {
        ChatProtocol.RoleUid_Request request = new ChatProtocol.RoleUid_Request();
        request.uid = uid;
        BaseMonoMG<NetMG>.Ins.SendToMainSrv<ChatProtocol.RoleUid_Request>(Net.NetProtocol.CP_DEL_FRIEND, request);
        _currentDelFriendID = uid;
        _friendAddSuccess = callback;
    }

    //刷新好友（包括拉取和好友的点赞信息）
    public void RefreshFriendList()
    {
        // Sends a default Count_Request; the reply is handled by OnRecieveFriendList.
        Cmd.Count_Request requestData = new Count_Request();
        BaseMonoMG<NetMG>.Ins.SendToMainSrv<Cmd.Count_Request>(Net.NetProtocol.CP_LOAD_FRIEND, requestData);
    }

    public void SearchFriendByName(string name, SearchFriendByNameCallBack callback)
    {
        // A CreateRole_Request is used only to carry the name. The reply comes back as
        // Friend_Recieve_New_Friend.
        Cmd.CreateRole_Request requestData = new CreateRole_Request();
        requestData.name = name;
        BaseMonoMG<NetMG>.Ins.SendToMainSrv<Cmd.CreateRole_Request>(Net.NetProtocol.CP_FIND_ROLE, requestData);
        _searchFriendByNameCallBack = callback;
    }

    public void RecommendFriend(SearchFriendByNameCallBack callback)
    {
        // Sends no request body; results go to OnRecieveRecommandFriendList.
        BaseMonoMG<NetMG>.Ins.SendToMainSrv<object>(Net.NetProtocol.CP_SEEK_ROLE, null);
        _searchRecommandFriendCallBack = callback;
    }

    public void PrepareFriendChallange(int challangeFriendId)
    {

        // Stores the target first because later chain steps read this field, not a parameter.
        _currentChallangeFriendId = challangeFriendId;
        getFriendChallangeOutFightTeam();
    }

    public void PraiseFriend(int uid)
    {
        // No request goes out unless praises remain (more than 0) and gold covers the configured
        // FriendPraiseCost. Only the praise-count failure shows an alert here.
        if (Singleton<DataCenter>.Ins.m_FriendData.LeftPraiseTimes() <= 0)
        {
            BaseMonoMG<AlertMsgData>.Ins.addPopGameAlert(ProvisoAlertType.kProvisoNoneAlert, GameAlertType.kPopNormal, MsgAlertType.kNone, new CombatEventData(210100125));
            return;
        }
        if (!Singleton<GlobalMG>.Ins.m_PlayDataController.GetResourceIsEnoughOrNotAndPopBox(ResourceType.GOLD, Singleton<ConfigMG>.Ins.m_Setting1Table.GetConfigByKey("FriendPraiseCost").Value))
        {
            return;
        }

        Cmd.Praise_Request requestData = new Cmd.Praise_Request();
        requestData.uid = uid;
        BaseMonoMG<NetMG>.Ins.SendToMainSrv<object>(Net.NetProtocol.CP_ROLE_PRAISE, requestData);
    }

    public void GetPraisedReward(int awardId)
    {
        // Identifies the reward by its index in the praise reward list.
        Cmd.RecvPraiseReward_Request requestData = new Cmd.RecvPraiseReward_Request();
        requestData.reward_idx = awardId;
        BaseMonoMG<NetMG>.Ins.SendToMainSrv<object>(Net.NetProtocol.CP_RECV_PRAISE_REWARD, requestData);
    }

    public void LoadFriendLog()
    {
        BaseMonoMG<NetMG>.Ins.SendToMainSrv<object>(Net.NetProtocol.CP_LOAD_FRIEND_LOG, null);
    }

    public void RefreshBePraisedRewardList()
    {
        // The refresh is sent only when tokens cover FriendPraiseRefresh. Otherwise nothing
        // happens and no alert is shown here.
        if (Singleton<GlobalMG>.Ins.m_PlayDataController.GetResourceIsEnoughOrNot(ResourceType.TOKEN, Singleton<ConfigMG>.Ins.m_Setting1Table.GetConfigByKey("FriendPraiseRefresh").Value))
            BaseMonoMG<NetMG>.Ins.SendToMainSrv<object>(Net.NetProtocol.CP_REFRESH_PRAISE_REWARD, null);
    }

    public void GetHasAuthorizeFBFriendList()
    {
        // Coroutines are started by name, so these strings must match coroutine methods on the
        // PlatformMG component.
        PlatformMG.Ins.StartCoroutine("GetHasAuthorizeFaceBookFriendsList");
    }

    public void GetCanInviteFBFriendList()
    {
        PlatformMG.Ins.StartCoroutine("GetCanInviteFacebookFriendsList");
    }

    public void InviteFBFriends(List<string> _fbIdList)
    {
        PlatformMG.Ins.StartCoroutine("InviteFBFriends", _fbIdList);
    }

    public void FeedToFBFriends(string _link, string _title, string _desc, string _caption, string _picUrl)
    {
        // The array order is title, desc, caption, link, picUrl, which differs from the parameter
        // order where link comes first.
        object[] _paras = { _title, _desc, _caption, _link, _picUrl };

        PlatformMG.Ins.StartCoroutine("FeedToFBFriends", _paras);
    }

    public void GetHasInvitedFriendsList()
    {
        BaseMonoMG<NetMG>.Ins.SendToMainSrv<object>(Net.NetProtocol.CP_LOAD_INVITE_INFO, null);
    }

    public void SendHasAuthorizeFBFriendList(List<FacebookData> _fbDataList)
    {
        // A null or empty list sends nothing.
        if (null == _fbDataList || 0 == _fbDataList.Count)
        {
            return;
        }

        Cmd.GetPlatformFriendRole _getPlatformFriendRole = new Cmd.GetPlatformFriendRole();
        foreach (FacebookData _fbData in _fbDataList)
        {
            _getPlatformFriendRole.platform_friends_list.Add(_fbData.Id);
        }
        BaseMonoMG<NetMG>.Ins.SendToMainSrv<object>(Net.NetProtocol.CP_LOAD_PLATFORM_FRIEND_ROLE, _getPlatformFriendRole);
    }

    public void SendActivateInvitationCodeRequest(string code)
    {
        // The player's own code is PlayerId XOR a fixed constant, cast to uint and written as
        // uppercase hex without leading zeros. The exact string comparison blocks activating one's
        // own code; input in another case or with leading zeros does not match and is sent on.
        string id = string.Format("{0:X}", (uint)(Singleton<DataCenter>.Ins.m_PlayerData.PlayerId ^ 0x20150728));
        if (code == id)
        {
            BaseMonoMG<AlertMsgData>.Ins.addPopGameAlert(ProvisoAlertType.kProvisoNoneAlert, GameAlertType.kPopNormal, MsgAlertType.kNone, new CombatEventData(210100148));
            return;
        }
        Cmd.ActiveInvitationCode_Request request = new ActiveInvitationCode_Request();
        request.code = code;
        BaseMonoMG<NetMG>.Ins.SendToMainSrv<object>(Net.NetProtocol.CP_ACTIVE_INVITATION_CODE, request);
    }
    public void sendInviteRewardRequest(int id)
    {
        Cmd.GetInviteReward request = new GetInviteReward();
        request.tid = id;
        BaseMonoMG<NetMG>.Ins.SendToMainSrv<object>(Net.NetProtocol.CP_GET_INVITE_REWARD, request);
    }
    void OnRecieveNewFriendInfor(Cmd.SimpleRole_List roleInfor)
    {
        // Results that arrive before any name search has been made are dropped.
        if (_searchFriendByNameCallBack == null)
        {
            return;
        }

        _searchFriendByNameCallBack(roleInfor);
    }

    void OnRecieveFriendList(Cmd.RoleFriendInfo friendInfo)
    {
        // Merge only: unknown friends are added, existing entries are not refreshed, and friends
        // missing from the reply stay. A null friends field skips the merge, but the counters
        // below are still overwritten.
        if (null != friendInfo.friends)
            foreach (Cmd.SimpleRole friend in friendInfo.friends.list)
            {
                if (!Singleton<DataCenter>.Ins.m_FriendData.m_FriendSimpleData.ContainsKey(friend.uid))
                    Singleton<DataCenter>.Ins.m_FriendData.m_FriendSimpleData.Add(friend.uid, friend);
            }
        Singleton<DataCenter>.Ins.m_FriendData.m_praiseCount = friendInfo.praise_count;
        Singleton<DataCenter>.Ins.m_FriendData.m_BePraiseCount = friendInfo.bepraise_count;
        Singleton<DataCenter>.Ins.m_FriendData.m_PraisedFriends = friendInfo.praised_friend;
        Singleton<DataCenter>.Ins.m_FriendData.m_PraisedRewardList = friendInfo.drop_list;
        Singleton<DataCenter>.Ins.m_FriendData.m_ReceivedAwardList = friendInfo.received_praise_reward_list;
        // Remaining cooldown = FriendFightCD − (now − last friend PvP time). For example, 600 −
        // (1000 − 700) = 300. The result turns negative once the elapsed time exceeds the
        // configured cooldown.
        Singleton<DataCenter>.Ins.m_FriendData.m_ChallangeCD = Singleton<ConfigMG>.Ins.m_Setting1Table.GetConfigByKey("FriendFightCD").Value - (TimeMG.Instance().getCurrentTime() - friendInfo.friend_pvp_cdtime);
        Singleton<DataCenter>.Ins.m_FriendData.startFriendChallangeCD();

        _finishGetFriend = true;
        Singleton<NotificationMG>.Ins.Broadcast(AllEvent.Friend_Refresh_Friend_List_Success);
    }

    void OnRecieveRecommandFriendList(Cmd.SimpleRole_List roleList)
    {
        if (_searchRecommandFriendCallBack == null)
        {
            return;
        }

        _searchRecommandFriendCallBack(roleList);
    }

    void OnFriendAddSuccess()
    {

        // With a stored role the friend is inserted locally, and the AddFriends game event fires
        // only if it was new. A uid-only add has no role data, so the full list is requested
        // instead.
        if (_currentAddFriend != null)
        {
            if (!Singleton<DataCenter>.Ins.m_FriendData.m_FriendSimpleData.ContainsKey(_currentAddFriend.uid))
            {
                Singleton<DataCenter>.Ins.m_FriendData.m_FriendSimpleData.Add(_currentAddFriend.uid, _currentAddFriend);

                EventMG.GameEvent.PostEvent(GameEventType.AddFriends, null, null, EventHandleType.InUpdate);
            }
            _currentAddFriend = null;
        }
        else
        {
            _finishGetFriend = false;
            RefreshFriendList();
            
        }

        // Success alert 210100015 is shown on both paths, before the caller's callback runs.
        BaseMonoMG<AlertMsgData>.Ins.addPopGameAlert(ProvisoAlertType.kProvisoNoneAlert, GameAlertType.kPopNormal, MsgAlertType.kNone, new CombatEventData(210100015));
        if (_friendAddSuccess != null)
        {
            _friendAddSuccess();
        }
    }

    void OnFriendDelSuccess()
    {

        // Deletions are tracked by a nonzero uid, so a uid of 0 is never removed locally.
        if (_currentDelFriendID != 0)
        {
            if (Singleton<DataCenter>.Ins.m_FriendData.m_FriendSimpleData.ContainsKey(_currentDelFriendID))
            {
                Singleton<DataCenter>.Ins.m_FriendData.m_FriendSimpleData.Remove(_currentDelFriendID);
            }
            _currentDelFriendID = 0;
        }

        // Runs whichever callback the most recent add or delete stored.
        if (_friendAddSuccess != null)
        {
            _friendAddSuccess();
        }
    }

    private void getFriendChallangeOutFightTeam()
    {
        // Marks the coming battle as a friend battle, then requests the player's own normal team.
        // That reply's content is ignored; it only advances the chain.
        Singleton<DataCenter>.Ins.m_BattlePreparedType = BattlePrepareType.Friend;
        Singleton<NotificationMG>.Ins.AddListener<object>(AllEvent.Friend_Get_Challange_Team, getFriendChallangeOutFightTeamResponse);
        GetTeam_Request requestData = new GetTeam_Request();
        requestData.uid = Singleton<DataCenter>.Ins.m_PlayerData.PlayerId;
        requestData.type = TeamType.TeamType_Normal;
        BaseMonoMG<NetMG>.Ins.SendToMainSrv<object>(Net.NetProtocol.CP_GET_TEAM, requestData);
    }

    private void getFriendChallangeOutFightTeamResponse(object _Obj)
    {

        // Every step uses the same Friend_Get_Challange_Team event, so each handler must remove
        // itself before the next step registers. Otherwise one reply would fire several steps.
        Singleton<NotificationMG>.Ins.RemoveListener<object>(AllEvent.Friend_Get_Challange_Team, getFriendChallangeOutFightTeamResponse);
        getEnemyRoleInfo();
    }

    //获取对战对手的英雄信息和阵容
    private void getEnemyRoleInfo()
    {
        Singleton<NotificationMG>.Ins.AddListener<object>(AllEvent.Friend_Get_Challange_Team, getFriendChallangeEnemyRoleInfoSuccess);
        Cmd.RoleList_Request requestData = new Cmd.RoleList_Request();
        // Asks only for the challenged friend's role info.
        requestData.uids.Add(_currentChallangeFriendId);
        BaseMonoMG<NetMG>.Ins.SendToMainSrv<Cmd.RoleList_Request>(Net.NetProtocol.CP_GET_ROLES, requestData);
    }

    private void getFriendChallangeEnemyRoleInfoSuccess(object _Obj)
    {
        Singleton<NotificationMG>.Ins.RemoveListener<object>(AllEvent.Friend_Get_Challange_Team, getFriendChallangeEnemyRoleInfoSuccess);
        // As read here, the payload carries the error code first, the response bytes second and
        // the echoed request bytes third. Any error, or missing response bytes, ends the chain
        // silently.
        UInt16 error = (UInt16)EventData.First(_Obj);
        if (error != (UInt16)Net.S_ERROR.NoneError)
        {
            return;
        }
        byte[] buffer = (byte[])EventData.Second(_Obj);
        byte[] pbuffer = (byte[])EventData.Third(_Obj);
        if (buffer != null)
        {
            Cmd.RoleInfo_List list = SerializerFunc.Deserialize<Cmd.RoleInfo_List>(buffer);
            
            // Only the first role is kept. An empty list leaves the previous stored role info in
            // place and still continues to the team request.
            foreach (Cmd.SimpleRoleInfo _roleInfo in list.list)
            {
                Singleton<DataCenter>.Ins.m_YuanzhengData.m_SimpleRoleInfo = _roleInfo;
                break;
            }

            getEnemyTeamInfo();
        }
    }

    private void getEnemyTeamInfo()
    {
        Singleton<NotificationMG>.Ins.AddListener<object>(AllEvent.Friend_Get_Challange_Team, getEnemyTeamInfoSuccess);
        Cmd.GetTeam_Request requestData = new Cmd.GetTeam_Request();
        requestData.uid = _currentChallangeFriendId;
        // Requests the opponent's fight team, not their normal team.
        requestData.type = TeamType.TeamType_Fight;
        BaseMonoMG<NetMG>.Ins.SendToMainSrv<Cmd.GetTeam_Request>(Net.NetProtocol.CP_TEAM_HEROS, requestData);
    }

    private void getEnemyTeamInfoSuccess(object _Obj)
    {

        Singleton<NotificationMG>.Ins.RemoveListener<object>(AllEvent.Friend_Get_Challange_Team, getEnemyTeamInfoSuccess);
        // The spinner is hidden before the error check, so it also closes when the chain stops
        // here.
        MoreMessageSpin.Ins.Hide();
        UInt16 error = (UInt16)EventData.First(_Obj);
        if (error != (UInt16)Net.S_ERROR.NoneError)
        {
            return;
        }
        byte[] buffer = (byte[])EventData.Second(_Obj);
        byte[] pbuffer = (byte[])EventData.Third(_Obj);
        if (buffer != null)
        {
            // The opponent uid comes from the echoed request bytes. The name comes from the role
            // info stored by the previous step, decoded with Encoding.Default.
            Cmd.RoleUid_Request requestData = SerializerFunc.Deserialize<Cmd.RoleUid_Request>(pbuffer);
            Cmd.HeroList_Response heroList = SerializerFunc.Deserialize<Cmd.HeroList_Response>(buffer);

            PlayerData player = new PlayerData();
            HeroIdxList_Request heroIdxList = new HeroIdxList_Request();
            player.PlayerId = requestData.uid;
            player.PlayerName = Encoding.Default.GetString(Singleton<DataCenter>.Ins.m_YuanzhengData.m_SimpleRoleInfo.rolename);
            foreach (Hero_Response pbHero in heroList.list)
            {
                // Null hero entries are skipped. Each remaining hero becomes a RoleData with
                // level, icon, quality, evolve star and four talent skill levels. A matching
                // HeroIdx entry is also added for the later item request.
                if (null == pbHero)
                {
                    continue;
                }
                RoleData role = RoleDataMG.GetRoleDataForPlayer(pbHero.herotid, pbHero.herolv);

                role._Level = pbHero.herolv;
                role._ImageIcon = Singleton<ConfigMG>.Ins.m_ActorCommonTable.GetConfigByKey(pbHero.herotid).ImageIcon;

                role.heroID = pbHero.herotid;
                role.SetQuality(pbHero.quality, true);
                role.expQuality = pbHero.qualexp;
                role.SetEvoloveStar(pbHero.advlv);
                role._skillDatas.SetTalentSkillLevel(pbHero.tid_1,pbHero.lev_1);
                role._skillDatas.SetTalentSkillLevel(pbHero.tid_2,pbHero.lev_2);
                role._skillDatas.SetTalentSkillLevel(pbHero.tid_3,pbHero.lev_3);
                role._skillDatas.SetTalentSkillLevel(pbHero.tid_4,pbHero.lev_4);
                player.choosedRole.Add(role);
                Cmd.HeroIdx_Request hero = new HeroIdx_Request();
                hero.uid = player.PlayerId;
                hero.herotid = pbHero.herotid;
                heroIdxList.list.Add(hero);
            }
            // Stored so the later item request can read the hero index list.
            Singleton<DataCenter>.Ins.m_FriendData.m_ChallengePlayer = player;
            Singleton<DataCenter>.Ins.m_FriendData.mHeroIdxList_Request = heroIdxList;

            GameObject rolequeueNode = UiFactory.Ins.ShowModalUI(UiPrefabName.EditYuanzhengRoleQueue, false, UIEffectType.None);
            EditYuanzhengRoleQueue editrolequeue = rolequeueNode.GetComponent<EditYuanzhengRoleQueue>();
            // The chain continues only when the team editor invokes this callback.
            editrolequeue.mCallback = getEnemyItemsInfo;
        }
    }

    private void getEnemyItemsInfo()
    {
        Cmd.HeroIdxList_Request request = Singleton<DataCenter>.Ins.m_FriendData.mHeroIdxList_Request;
        // The spinner stays up until getEnemyItemsInfoSuccess hides it.
        MoreMessageSpin.Ins.Show();
        Singleton<NotificationMG>.Ins.AddListener<object>(AllEvent.Friend_Challange_Prepare, getEnemyItemsInfoSuccess);
        BaseMonoMG<NetMG>.Ins.SendToMainSrv<Cmd.HeroIdxList_Request>(Net.NetProtocol.CP_ARENA_ITEMS, request);
    }

    private void getEnemyItemsInfoSuccess(object _Obj)
    {
        MoreMessageSpin.Ins.Hide();
        Singleton<NotificationMG>.Ins.RemoveListener<object>(AllEvent.Friend_Challange_Prepare, getEnemyItemsInfoSuccess);
        UInt16 error = (UInt16)EventData.First(_Obj);
        if (error != (UInt16)Net.S_ERROR.NoneError)
        {
            return;
        }
        byte[] buffer = (byte[])EventData.Second(_Obj);
        byte[] pbuffer = (byte[])EventData.Third(_Obj);
        if (buffer != null)
        {
            Cmd.ItemList_Response _itemList = SerializerFunc.Deserialize<Cmd.ItemList_Response>(buffer);
            // Each role of DataCenter's enemyPlayer receives every item whose herotid matches its
            // heroID (a roles × items scan). The role's equipment and attributes are then
            // recomputed from that list.
            foreach (RoleData _role in Singleton<DataCenter>.Ins.enemyPlayer.choosedRole)
            {
                foreach (Cmd.ItemData_Response _item in _itemList.list)
                {
                    if (_role.heroID == _item.herotid)
                    {
                        _role.equipList.list.Add(_item);
                    }
                }
                Singleton<GlobalMG>.Ins.m_PlayDataController.InitHeroEquipment(_role, _role.equipList);
                _role.CalculateHeroAttribute(_role.equipList);
            }
            sendEnterFriendChallangeRequest(_currentChallangeFriendId);
        }
    }

    private void sendEnterFriendChallangeRequest(int enemyPlayerId)
    {
        // This step listens through ProtocolEvent keyed by protocol id, not NotificationMG, and
        // removes the handler in the response.
        EventMG.ProtocolEvent.AddFunc(Net.NetProtocol.CP_FRIEND_PVP_ENTER, sendEnterFriendChallangeResponse);
        Cmd.FriendPvPEnter_Request requestData = new Cmd.FriendPvPEnter_Request();
        requestData.targetuid = enemyPlayerId;
        BaseMonoMG<NetMG>.Ins.SendToMainSrv<Cmd.FriendPvPEnter_Request>(Net.NetProtocol.CP_FRIEND_PVP_ENTER, requestData);
    }

    private void sendEnterFriendChallangeResponse(object _Data)
    {
        EventMG.ProtocolEvent.DelFunc(Net.NetProtocol.CP_FRIEND_PVP_ENTER, sendEnterFriendChallangeResponse);
        UInt16 error = (UInt16)EventData.First(_Data);
        // Only a NoneError reply starts the level; any other code ends the chain with no message
        // here.
        if (error == (UInt16)Net.S_ERROR.NoneError)
        {
            EnterLevel();
        }
    }

    private void EnterLevel()
    {
        // Broadcasts the start event with a fixed integer argument.
        Singleton<NotificationMG>.Ins.Broadcast<int>(AllEvent.Friend_Challange_Start, 130021001);
    }

    void OnReceiveHasAuthorizeFBFriendList(List<FacebookData> list)
    {
        // Forwards the platform-authorized friends to the server, which ignores null or empty
        // lists.
        SendHasAuthorizeFBFriendList(list);
    }

    void OnReceiveCanInviteFBFriendList(List<FacebookData> list)
    {
    }

    void OnInviteFBFriendsSuccess(List<string> _fbIdList)
    {
    }
}
