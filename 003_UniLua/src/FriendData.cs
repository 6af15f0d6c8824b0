/*
 * Holds the client's friend state: game friends keyed by uid, Facebook friend lists and head
 * textures, praise counts and claimed rewards, invite progress and the opponent for friend
 * challenges. initialize() must run before the lookup and Facebook methods, which assume its
 * collections exist. The save methods store what they are given and broadcast a NotificationMG
 * event so listeners can refresh. The invite-reward methods combine m_myInviteInfo with the
 * InviteFriend config table to give a progress value and a yes or no for claiming.
 */
using UnityEngine;
using System.Collections.Generic;
using Cmd;

//===============================================
//  寻找好友
//===============================================
public class FriendData
{
    /// <summary>
    /// Keyed by uid; isMyFriend treats presence here as friendship.
    /// </summary>
    public Dictionary<int, SimpleRole> m_FriendSimpleData;
    public Dictionary<string, RoleData> m_FriendDetailedInfor;
    public Dictionary<int, List<int>> m_FriendTeamList;
    public Dictionary<int, ItemList_Response> m_TeamMemberEquipInfor;
    /// <summary>
    /// Replaced as a whole by saveHasAuthorizeFBGameFriendList.
    /// </summary>
    public Dictionary<int, SimpleRole> m_FBFriendSimpleData;
    public RoleInviteInfo m_myInviteInfo;

    // fb好友数据
    public List<FacebookData> m_HasAuthorizeFBFriendList;
    public List<FacebookData> m_CanInviteFBFriendList;
    public string InvitationCodeKey;
    /// <summary>
    /// Head textures by Facebook id, filled by setFBHeadTexture.
    /// </summary>
    public Dictionary<string, Texture> m_AllFacebookHeadTex;

    /*------------------------------------------------------------------------------------------------------
    --------------------------------------------友方数据--------------------------------------------
    ------------------------------------------------------------------------------------------------------*/
    // 点赞次数
    public int m_praiseCount;
    // 被点赞次数
    public int m_BePraiseCount;
    //点赞过的好友列表
    public List<int> m_PraisedFriends;
    // 已领取好友打赏奖励的标识列表
    public List<int> m_ReceivedAwardList;
    // 好友挑战的CD
    public float m_ChallangeCD;
    // 好友被打赏的物品列表
    public List<FriendPraiseDropInfo> m_PraisedRewardList;
    public int myFightCapacity = 0;
    /// <summary>
    /// Opponent slot that DataCenter.enemyPlayer uses when the battle type is Friend.
    /// </summary>
    public PlayerData m_ChallengePlayer;
    public HeroIdxList_Request mHeroIdxList_Request;
    public bool IsInFriend;
	public bool IsFriendChallangePrepare;
    /// <summary>
    /// m_myInviteInfo is not created here.
    /// </summary>
    public void initialize()
    {
        m_PraisedFriends = new List<int>();
        m_ReceivedAwardList = new List<int>();
        m_FriendSimpleData = new Dictionary<int, SimpleRole>();
        m_FriendDetailedInfor = new Dictionary<string, RoleData>();
        m_TeamMemberEquipInfor = new Dictionary<int, ItemList_Response>();
        m_FriendTeamList = new Dictionary<int, List<int>>();
        m_FBFriendSimpleData = new Dictionary<int, SimpleRole>();
        m_HasAuthorizeFBFriendList = new List<FacebookData>();
        m_CanInviteFBFriendList = new List<FacebookData>();
        m_AllFacebookHeadTex = new Dictionary<string,Texture>();
    }

    //=========================================友方数据=========================================
    public bool isMyFriend(int uid)
    {
        // Needs initialize() first, since reading a null map throws a NullReferenceException.
        return m_FriendSimpleData.ContainsKey(uid);
    }

    /// <summary>
    /// 主动点赞好友后添加点赞好友列表
    /// </summary>
    public void AddFriendToPraisedFriendsList(int uid)
    {
        // The lists are reached through DataCenter's m_FriendData, while m_praiseCount belongs to
        // this instance; they are the same object when this is that instance.
        if (Singleton<DataCenter>.Ins.m_FriendData.m_PraisedFriends == null)
        {
            Singleton<DataCenter>.Ins.m_FriendData.m_PraisedFriends = new List<int>();
        }
        if (!Singleton<DataCenter>.Ins.m_FriendData.m_PraisedFriends.Contains(uid))
        {
            Singleton<DataCenter>.Ins.m_FriendData.m_PraisedFriends.Add(uid);
        }
        // The count rises on every call, even when uid was already in the list, so a repeated
        // praise still uses up one of LeftPraiseTimes.
        m_praiseCount++;
    }
    /// <summary>
    /// 该好友是否已经打赏过
    /// </summary>
    public bool isFriendHasBePraised(int uid)
    {
        return Singleton<DataCenter>.Ins.m_FriendData.m_PraisedFriends.Contains(uid);
    }
    /// <summary>
    /// 某个好友打赏奖励是否领取
    /// </summary>
    public bool isAwardHasBeReceived(int awardId)
    {
        return Singleton<DataCenter>.Ins.m_FriendData.m_ReceivedAwardList.Contains(awardId);
    }
    /// <summary>
    /// 领取好友打赏奖励后添加
    /// </summary>
    public void addReceivedAwardId(int awardId)
    {
        if (m_ReceivedAwardList == null)
        {
            m_ReceivedAwardList = new List<int>();
        }
        // There is no duplicate check: the same awardId may be added twice, and Contains still
        // reports true.
        m_ReceivedAwardList.Add(awardId);
    }

    /// <summary>
    /// 剩余打赏次数
    /// </summary>
    public int LeftPraiseTimes()
    {
        // The VIP table key is 320000000 plus the VIP level, so level 3 reads row 320000003. The
        // result is that row's limit minus the praises used. It is not clamped, so it goes below
        // zero once m_praiseCount exceeds the limit.
        int VipPraiseTimes = Singleton<ConfigMG>.Ins.m_VipTable.GetConfigByKey(320000000 + Singleton<DataCenter>.Ins.m_PlayerData.VIPLevel).FriendPraiseNum;
        return VipPraiseTimes - m_praiseCount;
    }
    /// <summary>
    /// 开启好友挑战
    /// </summary>
    public void startFriendChallangeCD()
    {
        // A zero or negative CD starts nothing.
        if (m_ChallangeCD > 0)
        {
            FriendCD.Ins.startCD(m_ChallangeCD);
        }
    }

    public bool IsFacebookLogin()
    {
        // True only when the stored LoginMode string equals the name of LoginMode.Facebook.
        string LoginMode = LoginDataMG.getValue("LoginMode");
        if (LoginMode == global::LoginMode.Facebook.ToString())
        {
            return true;
        }
        return false;
    }

    public void setFBHeadTexture(string id,Texture tex)
    {
        // Overwrites any cached texture for the id, then sets it on every matching entry of both
        // lists, so entries loaded before the texture arrived still get it.
        if (m_AllFacebookHeadTex.ContainsKey(id))
        {
            m_AllFacebookHeadTex[id] = tex;
        }
        else
        {
            m_AllFacebookHeadTex.Add(id, tex);
        }
        foreach (var item in m_HasAuthorizeFBFriendList)
        {
            if (item.Id == id)
            {
                item.tex = tex;
            }
        }
        foreach (var item in m_CanInviteFBFriendList)
        {
            if (item.Id == id)
            {
                item.tex = tex;
            }
        }
        Singleton<NotificationMG>.Ins.Broadcast<string, Texture>(AllEvent.Get_FaceBook_Friend_Head_Texture, id, tex);
    }

    //保存可以邀请的fb好友列表
    public void saveCanInviteFBFriendList(List<FacebookData> _list)
    {
        // The given list is stored as it is, not copied, so later changes the caller makes to it
        // show here.
        MoreMessageSpin.Ins.Hide();
        m_CanInviteFBFriendList = _list;
        DebugEx.Info("saveCanInviteFBFriendList Count:" + m_CanInviteFBFriendList.Count);
        Singleton<NotificationMG>.Ins.Broadcast<List<FacebookData>>(AllEvent.Get_Can_Invite_FaceBook_Friends_List, m_CanInviteFBFriendList);
    }

    //保存邀请成功的好友id列表
    public void saveHasInviteFBFriendList(List<string> _Idlist)
    {
        // Stores nothing; it only passes the ids on to listeners.
        Singleton<NotificationMG>.Ins.Broadcast<List<string>>(AllEvent.Invite_FaceBook_Success, _Idlist);
    }

    //保存已添加的fb好友列表
    public void saveHasAuthorizeFBFriendList(List<FacebookData> _list)
    {
        m_HasAuthorizeFBFriendList = _list;
        Singleton<NotificationMG>.Ins.Broadcast<List<FacebookData>>(AllEvent.Get_Has_Authorize_FaceBook_Friends_List, m_HasAuthorizeFBFriendList);
    }

    public void saveHasAuthorizeFBGameFriendList(SimpleRole_List _list)
    {
        // Rebuilt from scratch each time; when a uid repeats in the reply, the later entry
        // replaces the earlier one.
        m_FBFriendSimpleData.Clear();
        foreach (var item in _list.list)
        {
            if (!m_FBFriendSimpleData.ContainsKey(item.uid))
            {
                m_FBFriendSimpleData.Add(item.uid, item);
            }
            else
            {
                m_FBFriendSimpleData[item.uid] = item;
            }
        }
        Singleton<NotificationMG>.Ins.Broadcast(AllEvent.Get_Has_Authorize_FBGame_Friends_List);
    }

    //保存邀请信息
    public void saveMyInviteInfo(RoleInviteInfo info)
    {
        // Must be called before ifHasRewardedInInviteReward and addHasInviteRewardList, which read
        // m_myInviteInfo directly.
        m_myInviteInfo = info;
        Singleton<NotificationMG>.Ins.Broadcast<RoleInviteInfo>(AllEvent.Get_My_Invite_Info, m_myInviteInfo);
    }

    //根据id获得领取状态值
    public int getRewardStateValueByID(int id)
    {
        // Returns 0 when the config row or the invite data is missing, which ifCanReward treats as
        // no progress.
        InviteFriendConfig config = Singleton<ConfigMG>.Ins.m_InviteFriendTable.GetConfigByKey(id);
        if (config == null)
        {
            return 0;
        }
        if (m_myInviteInfo == null || m_myInviteInfo.my_invite_list == null)
        {
            return 0;
        }
        int rewardStateValue = 0;
        // Types 1 and 2 count the invitees who reach ConditionNum, type 3 sums charge_num over all
        // invitees, and any other type yields 0. For example, type 1 with ConditionNum 30 and
        // invitee levels 25, 30 and 41 gives 2.
        switch (config.ConditionType)
        {
            case 1://等级达到
                foreach (var item in m_myInviteInfo.my_invite_list)
                {
                    if (item.mclv >= config.ConditionNum)
                    {
                        rewardStateValue++;
                    }
                }
                break;
            case 2://充值比达到
                foreach (var item in m_myInviteInfo.my_invite_list)
                {
                    if (item.charge_count >= config.ConditionNum)
                    {
                        rewardStateValue++;
                    }
                }
                break;
            case 3://充值额达到
                foreach (var item in m_myInviteInfo.my_invite_list)
                {
                    rewardStateValue += item.charge_num;//累加
                }
                break;
            default:
                break;
        }
        return rewardStateValue;
    }

    //根据奖励状态值和config是否可以领取
    public bool ifCanReward(InviteFriendConfig config)
    {
        // With PlayerNum 0 the value itself is compared with ConditionNum: sums of 200 and 350
        // give 550 against a ConditionNum of 500, so the reward is claimable. Otherwise the count
        // must reach PlayerNum: with PlayerNum 2, two qualifying invitees make it claimable.
        int rewardStateValue = getRewardStateValueByID(config.ID);
        if (config.PlayerNum == 0)
        {
            int needValue = config.ConditionNum;
            if (rewardStateValue >= needValue)
            {
                return true;
            }
            return false;
        }
        if (rewardStateValue >= config.PlayerNum)
        {
            return true;
        }
        return false;
    }
    //是否已经领取
    public bool ifHasRewardedInInviteReward(int id)
    {
        return m_myInviteInfo.recved_invite_reward.Contains(id);
    }
    //增加已领取list，并通知
    public void addHasInviteRewardList(int id)
    {
        // Appends without checking for a duplicate, then tells listeners the id.
        m_myInviteInfo.recved_invite_reward.Add(id);
        Singleton<NotificationMG>.Ins.Broadcast<int>(AllEvent.Get_Invite_Reward_Success, id);
    }
}
