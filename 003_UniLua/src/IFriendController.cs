using System.Collections.Generic;

/// <summary>The roles found by a search or a recommendation.</summary>
public delegate void SearchFriendByNameCallBack(Cmd.SimpleRole_List roles);

/// <summary>Called once the server has taken an add or a delete.</summary>
public delegate void FriendAddSuccessCallBack();

/// <summary>
/// The friend feature as the panels use it: each request goes to the main server, and the reply
/// comes back through the controller.
/// </summary>
public interface IFriendController
{
    void AddNewFriend(Cmd.SimpleRole friendInfor, FriendAddSuccessCallBack callback);

    void DeleteFriend(int uid, FriendAddSuccessCallBack callback);

    void SearchFriendByName(string name, SearchFriendByNameCallBack callback);

    void RecommendFriend(SearchFriendByNameCallBack callback);

    void PrepareFriendChallange(int challangeFriendId);

    void PraiseFriend(int uid);

    void GetPraisedReward(int awardId);

    void LoadFriendLog();

    void RefreshBePraisedRewardList();

    void GetHasAuthorizeFBFriendList();

    void AddNewFriend(int uid, FriendAddSuccessCallBack callback);

    void GetCanInviteFBFriendList();

    void InviteFBFriends(List<string> _fbIdList);

    void FeedToFBFriends(string _link, string _title, string _desc, string _caption, string _picUrl);

    void GetHasInvitedFriendsList();

    void SendActivateInvitationCodeRequest(string code);

    void sendInviteRewardRequest(int id);
}
