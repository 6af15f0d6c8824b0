/*
 * Drives the friend panel end to end against scripted server replies. Open enters the game as a
 * VIP 3 role and queues replies for the recommended roles, the friend list, the energy count and
 * the team. It then shows the panel and waits until the energy label is filled. Each test clicks
 * through the UI by object name or component. It then checks labels, button states, the DataCenter
 * friend data and the requests recorded by TestData.Server, which Sent counts and LastSent
 * decodes. Replies are queued with TestData.Reply before the click that sends their request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cmd;
using Net;
using UnityEngine;
using Xunit;

public class FriendTests
{
    /// <summary>
    /// Builds a role entry from its uid, name and level, the three fields the rows and searches
    /// show.
    /// </summary>
    private static SimpleRole Role(int uid, string name, int level) { return new SimpleRole { uid = uid, rolename = name, level = level }; }

    private static SimpleRole_List Roles(params SimpleRole[] roles)
    {
        SimpleRole_List list = new SimpleRole_List();
        list.list.AddRange(roles);
        return list;
    }

    /// <summary>
    /// tier is the reward_idx that a claim sends back for that praise reward tier.
    /// </summary>
    private static FriendPraiseDropInfo Drop(int tier, int item, int num) { return new FriendPraiseDropInfo { reward_idx = tier, itemid = item, itemnum = num }; }

    /// <summary>The friend list reply: the friends, six praises received and the three reward tiers.</summary>
    private static RoleFriendInfo Friends(params SimpleRole[] friends)
    {
        // bepraise_count 6 is what the panel shows as "6/20" praise points.
        RoleFriendInfo info = new RoleFriendInfo { friends = Roles(friends), bepraise_count = 6 };
        info.drop_list.AddRange(new[] { Drop(110003001, 100001, 500), Drop(110003002, 100002, 10), Drop(110003003, 100003, 20) });
        return info;
    }

    /// <summary>
    /// Three friends with uids 20001, 20002 and 20003, reused across the tests in this order.
    /// </summary>
    private static readonly SimpleRole[] Three = { Role(20001, "Bram", 15), Role(20002, "Cora", 22), Role(20003, "Dell", 9) };

    /// <summary>Enters the game as a VIP 3 role (5 friends at most, 8 praises a day) and opens the friend panel on the list.</summary>
    private static FriendPanelUIScript Open(RoleFriendInfo friends, int gold = 5000, int energyCollected = 3, SimpleRole_List recommended = null)
    {
        // Gold defaults to 5000 and token to 100. Tests lower them to reach the shortage checks.
        TestWorld.EnterGame(new Role_Reponse { rolename = "Aster", viplevel = 3, gold = gold, token = 100 });
        // Queued before ShowUI so the replies are ready for the requests made while the panel
        // opens. A null recommended list queues a null reply.
        TestData.Reply(NetProtocol.CP_SEEK_ROLE, recommended);
        TestData.Reply(NetProtocol.CP_LOAD_FRIEND, friends);
        TestData.Reply(NetProtocol.CP_LOAD_FRIENDSENERGY, new FriendEnergyData { getcount = energyCollected });
        HeroList_Response team = new HeroList_Response();
        // The team reply is the selected friend's defence team: hero 1 at level 15 with advlv 2
        // and quality 3, and hero 3 at level 14.
        team.list.Add(new Hero_Response { herotid = 1, herolv = 15, advlv = 2, quality = 3 });
        team.list.Add(new Hero_Response { herotid = 3, herolv = 14 });
        TestData.Reply(NetProtocol.CP_TEAM_HEROS, team);
        FriendPanelUIScript panel = UiFactory.Ins.ShowUI(UiPrefabName.FriendPanel, true, false).GetComponent<FriendPanelUIScript>();
        // The wait ends once any text is set on the energy label, the last part of the panel to
        // fill.
        TestWorld.RunUntil(() => panel.PrizeSliderLabel.text.Length > 0);
        return panel;
    }

    private static List<FriendItemUILogic> Rows(FriendPanelUIScript panel) { return panel.FrendGrid.GetComponentsInChildren<FriendItemUILogic>().ToList(); }

    /// <summary>
    /// Requests are kept as pairs of protocol code and serialized body. Sent counts those with the
    /// given code.
    /// </summary>
    private static int Sent(NetProtocol code) { return TestData.Server.Requests.Count(r => r.Key == (ushort)code); }

    /// <summary>
    /// Decodes the body of the latest request with that code as a protobuf message of type T.
    /// </summary>
    private static T LastSent<T>(NetProtocol code) { return ProtoBuf.SerializerFunc.Deserialize<T>(TestData.Server.Requests.Last(r => r.Key == (ushort)code).Value); }

    private static void Click(GameObject go)
    {
        // Fails the test if the click reaches no handler. The extra frame lets the click's effects
        // show.
        Assert.True(UICamera.Click(go));
        TestWorld.Frames(1);
    }

    /// <summary>
    /// Alerts put their text in a label named either "textlabel" or "textLabel", so both names are
    /// tried.
    /// </summary>
    private static string Alert() { return TestWorld.Label("textlabel") ?? TestWorld.Label("textLabel"); }

    [Fact]
    public void TheFriendPanelShowsTheFriendsTheCountThePraiseTiersAndTheEnergy()
    {
        FriendPanelUIScript panel = Open(Friends(Three));
        Assert.Equal(new[] { "Bram", "Cora", "Dell" }, Rows(panel).Select(r => r.NameLabel.text));
        Assert.Equal(new[] { "15", "22", "9" }, Rows(panel).Select(r => r.LevelLabel.text));
        // Three friends under the VIP 3 cap of five give "3/5". Three of 25 energy collections
        // leave the prize button disabled.
        Assert.Equal("Friend_005 3/5", panel.FriendNumLabel.text);
        Assert.Equal(new[] { "5", "10", "20" }, panel.PraiseNoticeLabels.Select(l => l.GetComponent<UILabel>().text));
        // Six of 20 praise points; the same ratio gives the praise slider its 0.3 in a later test.
        Assert.Equal("6/20", panel.PraisePointLabel.text);
        Assert.Equal("3/25", panel.PrizeSliderLabel.text);
        Assert.False(panel.PrizeBtn.isEnabled);
    }

    [Fact]
    public void AnEmptyFriendListOpensTheRecommendedRoles()
    {
        // With no friends, the panel opens the add view with the recommended roles, and the friend
        // grid stays empty.
        FriendPanelUIScript panel = Open(Friends(), recommended: Roles(Role(20005, "Finn", 18), Role(20006, "Gus", 7)));
        TestWorld.RunUntil(() => TestWorld.Find("FriendAddItem(Clone)") != null);
        Assert.Empty(Rows(panel));
        Assert.Equal(new[] { "NameLabel: Finn", "NameLabel: Gus" }, TestWorld.Labels().Where(l => l.StartsWith("NameLabel")));
    }

    [Fact]
    public void ASearchedRoleIsAddedFromTheAddPanelAsARowThatCollectsEnergy()
    {
        FriendPanelUIScript panel = Open(Friends(Three[0]));
        TestData.Reply(NetProtocol.CP_FIND_ROLE, Roles(Role(20004, "Eda", 11)));
        // The search button only exists after a click on the name input opens the add view.
        Assert.Null(TestWorld.Find("SearchBtn"));
        Assert.True(TestWorld.Click("NameInput"));
        panel.NameInput.text = "Eda";
        TestWorld.Frames(3);
        Assert.True(TestWorld.Click("SearchBtn"));
        TestWorld.RunUntil(() => TestWorld.Find("AddBtn") != null);
        // The search request carries the typed name in a CreateRole_Request's name field.
        Assert.Equal("Eda", LastSent<CreateRole_Request>(NetProtocol.CP_FIND_ROLE).name);

        Assert.True(TestWorld.Click("AddBtn"));
        // Adding rebuilds the friend rows with Eda after Bram, closes the add view and raises the
        // count to 2/5.
        TestWorld.RunUntil(() => Rows(panel).Count == 2);
        Assert.Equal(new[] { "Bram", "Eda" }, Rows(panel).Select(r => r.NameLabel.text));
        Assert.Equal("Msg_Added", Alert());
        Assert.Null(TestWorld.Find("FriendAddItem(Clone)"));
        Assert.Equal("Friend_005 2/5", panel.FriendNumLabel.text);
        Assert.True(TestWorld.Click("CloseBtn"));

        // The rebuilt rows' energy buttons are the panel's own listeners.
        TestData.Reply(NetProtocol.CP_GET_FRIENDSENERGY, new FriendEnergy_Response { uid = 20004 });
        // Taken before the click so the wait below ends only on a new energy request. Its uid of
        // 20004 shows that the rebuilt row's button sends for its own friend.
        int sent = Sent(NetProtocol.CP_GET_FRIENDSENERGY);
        Click(Rows(panel)[1].SendEnergyBtn);
        TestWorld.RunUntil(() => Sent(NetProtocol.CP_GET_FRIENDSENERGY) > sent);
        Assert.Equal(20004, LastSent<FriendEnergy_Request>(NetProtocol.CP_GET_FRIENDSENERGY).uid);
    }

    [Fact]
    public void ABannedWordOrAFullFriendListStopsTheRequestWithItsAlert()
    {
        // Five friends fill the VIP 3 cap, so any add is refused.
        FriendPanelUIScript panel = Open(Friends(Enumerable.Range(1, 5).Select(i => Role(20000 + i, "F" + i, i)).ToArray()));
        int searches = Sent(NetProtocol.CP_FIND_ROLE);
        TestWorld.Click("NameInput");
        // The test expects this name to be rejected as a banned word with an alert. The five
        // frames give a search request time to appear, and none does.
        panel.NameInput.text = "theadmin";
        TestWorld.Frames(3);
        Assert.True(TestWorld.Click("SearchBtn"));
        Assert.Equal("Msg_BannedWord", Alert());
        TestWorld.Frames(5);
        Assert.Equal(searches, Sent(NetProtocol.CP_FIND_ROLE));

        int adds = Sent(NetProtocol.CP_ADD_FRIEND);
        // Called directly on the controller. A full list shows the friends-full alert and sends no
        // add request.
        Singleton<GlobalMG>.Ins.m_FriendController.AddNewFriend(Role(20009, "Ivo", 3), null);
        TestWorld.Frames(5);
        Assert.Contains("textlabel: Msg_FriendsFull", TestWorld.Labels());
        Assert.Equal(adds, Sent(NetProtocol.CP_ADD_FRIEND));
    }

    [Fact]
    public void InDeleteModeARowsDeleteButtonRemovesTheFriend()
    {
        FriendPanelUIScript panel = Open(Friends(Three[0], Three[1]));
        // Delete buttons stay hidden until DelBtn switches the panel into delete mode, which shows
        // them on every row.
        Assert.False(Rows(panel)[0].FriendDelBtn.activeSelf);
        Assert.True(TestWorld.Click("DelBtn"));
        Assert.True(Rows(panel).All(r => r.FriendDelBtn.activeSelf));

        Click(Rows(panel)[0].FriendDelBtn);
        TestWorld.RunUntil(() => Rows(panel).Count == 1);
        // The delete request names the friend by uid. The remaining row stays in delete mode, and
        // the friend data no longer lists 20001.
        Assert.Equal(20001, LastSent<ChatProtocol.RoleUid_Request>(NetProtocol.CP_DEL_FRIEND).uid);
        Assert.Equal("Cora", Rows(panel)[0].NameLabel.text);
        Assert.True(Rows(panel)[0].FriendDelBtn.activeSelf);
        Assert.False(Singleton<DataCenter>.Ins.m_FriendData.isMyFriend(20001));
    }

    [Fact]
    public void CollectingEnergyCountsDownTheRowAndTheFullCountClaimsThePrize()
    {
        // 24 of 25 collections, so one more fills the count. The reply's updatetime of 60 seconds
        // ago starts the row's countdown.
        FriendPanelUIScript panel = Open(Friends(Three[0]), energyCollected: 24);
        int now = (int)UnityUtility.ConvertToUnixTimestamp(DateTime.Now);
        TestData.Reply(NetProtocol.CP_GET_FRIENDSENERGY, new FriendEnergy_Response { uid = 20001, updatetime = now - 60 });
        FriendItemUILogic row = Rows(panel)[0];
        // Before any collection, the row's button label is empty.
        Assert.Equal(string.Empty, row.SendEnergyBtnLabel.text);
        Click(row.SendEnergyBtn);
        TestWorld.RunUntil(() => panel.PrizeSliderLabel.text == "25/25");
        TestWorld.Frames(1);
        // The test expects an mm:ss label with 28 or 29 minutes left, while the button stays
        // disabled during the countdown.
        Assert.Matches("^2[89]:[0-5][0-9]$", row.SendEnergyBtnLabel.text);
        Assert.False(row.SendEnergyBtn.GetComponent<UIButton>().isEnabled);
        // 25/25 fills the slider. Claiming the prize disables PrizeBtn at once and then sends the
        // award request.
        Assert.Equal(1f, panel.PrizeSlider.sliderValue);

        int claims = Sent(NetProtocol.CP_AWARD_FRIENDSENERGY);
        Assert.True(TestWorld.Click("PrizeBtn"));
        Assert.False(panel.PrizeBtn.isEnabled);
        TestWorld.RunUntil(() => Sent(NetProtocol.CP_AWARD_FRIENDSENERGY) > claims);
    }

    [Fact]
    public void PastTwentyFiveCollectionsADayARowsEnergyButtonOnlyAlerts()
    {
        // At 25 collections the row's button only shows the done alert and sends nothing.
        FriendPanelUIScript panel = Open(Friends(Three[0]), energyCollected: 25);
        int sent = Sent(NetProtocol.CP_GET_FRIENDSENERGY);
        Click(Rows(panel)[0].SendEnergyBtn);
        Assert.Equal("Msg_EnergyDone", Alert());
        TestWorld.Frames(5);
        Assert.Equal(sent, Sent(NetProtocol.CP_GET_FRIENDSENERGY));
    }

    [Fact]
    public void APraiseTurnsTheRowsButtonOffAndCostsGold()
    {
        FriendPanelUIScript panel = Open(Friends(Three[0], Three[1]));
        Click(Rows(panel)[0].PraiseBtn.gameObject);
        // A praise disables only that row's button. It takes 1000 gold from 5000 and leaves 7 of
        // the 8 daily praises.
        TestWorld.RunUntil(() => !Rows(panel)[0].PraiseBtn.isEnabled);
        Assert.Equal(20001, LastSent<Praise_Request>(NetProtocol.CP_ROLE_PRAISE).uid);
        Assert.True(Rows(panel)[1].PraiseBtn.isEnabled);
        Assert.Equal(4000, Singleton<DataCenter>.Ins.m_PlayerData.gold);
        Assert.Equal(7, Singleton<DataCenter>.Ins.m_FriendData.LeftPraiseTimes());
    }

    [Fact]
    public void APraiseNeedsAPraiseLeftThenTheGold()
    {
        RoleFriendInfo praisedOut = Friends(Three[0]);
        // All 8 daily praises are used, so the first click shows the no-praise alert. Setting the
        // count to 7 passes that check, and then 500 gold fails the gold check. So the praise
        // count is checked before the gold, and neither click sends a request or spends gold.
        praisedOut.praise_count = 8;
        FriendPanelUIScript panel = Open(praisedOut, gold: 500);
        int sent = Sent(NetProtocol.CP_ROLE_PRAISE);
        Click(Rows(panel)[0].PraiseBtn.gameObject);
        Assert.Equal("Msg_NoPraise", Alert());

        Singleton<DataCenter>.Ins.m_FriendData.m_praiseCount = 7;
        Click(Rows(panel)[0].PraiseBtn.gameObject);
        Assert.Equal("Msg_Short", TestWorld.Label("textLabel"));
        TestWorld.Frames(5);
        Assert.Equal(sent, Sent(NetProtocol.CP_ROLE_PRAISE));
        Assert.Equal(500, Singleton<DataCenter>.Ins.m_PlayerData.gold);
    }

    [Fact]
    public void ThePraiseRewardTiersShowTheirStatesOneIsClaimedAndTokensRefreshThem()
    {
        FriendPanelUIScript panel = Open(Friends(Three[0]));
        GetRewardItemLogic[] tiers = panel.RewardItems.Select(r => r.GetComponent<GetRewardItemLogic>()).ToArray();
        // Six of 20 points give 0.3 to three places. Tier 0 shows its effect, tier 1's icon and
        // second notice background are grey, and tier 2 shows a VIP3 label.
        Assert.Equal(0.3f, panel.PraisePointSlider.sliderValue, 3);
        Assert.True(tiers[0].RewardEffect.activeSelf);
        Assert.Equal(Color.grey, tiers[1].ItemIcon.color);
        Assert.Equal("VIP3", tiers[2].VIPLabel.GetComponent<UILabel>().text);
        Assert.Equal(Color.grey, panel.PraiseNoticeBg[1].GetComponent<UISprite>().color);

        Click(panel.RewardItems[0]);
        // Claiming sends the tier's reward_idx, shows its received mark and hides its effect.
        TestWorld.RunUntil(() => tiers[0].HasRewardMark.activeSelf);
        Assert.Equal(110003001, LastSent<RecvPraiseReward_Request>(NetProtocol.CP_RECV_PRAISE_REWARD).reward_idx);
        Assert.False(tiers[0].RewardEffect.activeSelf);

        FriendPraiseDropList refreshed = new FriendPraiseDropList();
        refreshed.list.AddRange(new[] { Drop(110003001, 100002, 5), Drop(110003002, 100001, 800), Drop(110003003, 100003, 30) });
        // The refresh reply replaces the tiers' items, so tier 1 becomes 800 of item 100001.
        TestData.Reply(NetProtocol.CP_REFRESH_PRAISE_REWARD, refreshed);
        Assert.True(TestWorld.Click("refreshRewardBtn"));
        TestWorld.RunUntil(() => tiers[1].NumLabel.text == "800");

        int refreshes = Sent(NetProtocol.CP_REFRESH_PRAISE_REWARD);
        // With 19 tokens the refresh click sends no request, while 100 tokens were enough before.
        Singleton<DataCenter>.Ins.m_PlayerData.token = 19;
        Assert.True(TestWorld.Click("refreshRewardBtn"));
        TestWorld.Frames(5);
        Assert.Equal(refreshes, Sent(NetProtocol.CP_REFRESH_PRAISE_REWARD));
    }

    [Fact]
    public void TheSelectedFriendsDefenceTeamShowsInTheFourHeads()
    {
        FriendPanelUIScript panel = Open(Friends(Three));
        RoleHeadIamgeAnimation[] heads = panel.GetComponentsInChildren<RoleHeadIamgeAnimation>(true);
        // Opening selects the first friend and asks for their defence team by uid and team type.
        // Heads fill in order, and empty slots keep ConfigId 0 and an empty level label.
        TestWorld.RunUntil(() => heads[0].ConfigId == 1);
        GetTeam_Request asked = LastSent<GetTeam_Request>(NetProtocol.CP_TEAM_HEROS);
        Assert.Equal((20001, TeamType.tType_FriendDefense), (asked.uid, asked.type));
        Assert.Equal(new[] { 1, 3, 0, 0 }, heads.Select(h => h.ConfigId));
        Assert.Equal(new[] { "15", "14", "", "" }, heads.Select(h => h.transform.Find("LevlePanel/Label").GetComponent<UILabel>().text));
        // The first hero's quality 3 and advlv 2 show as Quality and EvoloveStar.
        Assert.Equal((3, 2), (heads[0].Quality, heads[0].EvoloveStar));

        Click(heads[1].gameObject);
        // Clicking a head opens the hero info panel with hero 3's name key and level 14.
        TeamInforPanelLogic hero = UiFactory.Ins.cachePrefab[UiPrefabName.TeamInforPanel].GetComponent<TeamInforPanelLogic>();
        Assert.Equal(("Hero_GJS_Name", "14"), (hero.NameLabel.text, hero.LevelLabel.text));

        // Two friends chosen before either team comes: each team is kept under its own friend.
        UiFactory.Ins.UnshowUI(hero.gameObject);
        TestWorld.Frames(1);
        // Both clicks happen before either team reply is handled. The test expects no error and
        // each team stored under its own friend's uid, so 20003 holds heroes 1 and 3.
        Assert.True(UICamera.Click(Rows(panel)[1].gameObject) && UICamera.Click(Rows(panel)[2].gameObject));
        Dictionary<int, List<int>> teams = Singleton<DataCenter>.Ins.m_FriendData.m_FriendTeamList;
        Assert.Empty(TestData.Errors(() => TestWorld.RunUntil(() => teams.ContainsKey(20002) && teams.ContainsKey(20003))));
        Assert.Equal(new[] { 1, 3 }, teams[20003]);
    }

    [Fact]
    public void BeforeTheFriendListNoFriendIsPraisedAndNoRewardReceived()
    {
        TestWorld.EnterGame();
        // With no friend list loaded, both lookups return false rather than logging or failing.
        Assert.False(Singleton<DataCenter>.Ins.m_FriendData.isFriendHasBePraised(20001));
        Assert.False(Singleton<DataCenter>.Ins.m_FriendData.isAwardHasBeReceived(110003001));
    }

    [Fact]
    public void TheFriendLogShowsEachEntryByItsSideAndAnEmptyLogTheNotice()
    {
        Open(Friends(Three[0]));
        FriendLog_List log = new FriendLog_List();
        // Entry types 1, 2 and 3 are expected to give description keys Friend_008, Friend_012 and
        // Friend_010 in list order. The first entry goes from uid 10001 to Bram; the others come
        // from Cora.
        log.log_list.Add(new FriendLog { type = 1, from = 10001, to_name = "Bram", time = 1700000000 });
        log.log_list.Add(new FriendLog { type = 2, from = 20002, from_name = "Cora", val = 0, time = 1700000600 });
        log.log_list.Add(new FriendLog { type = 3, from = 20002, from_name = "Cora", time = 1700000900 });
        TestData.Reply(NetProtocol.CP_LOAD_FRIEND_LOG, log);
        Assert.True(TestWorld.Click("ReportBtn"));
        TestWorld.RunUntil(() => TestWorld.Find("DescLabel") != null);
        Assert.Equal(new[] { "DescLabel: Friend_008", "DescLabel: Friend_012", "DescLabel: Friend_010" }, TestWorld.Labels().Where(l => l.StartsWith("DescLabel")));
        Assert.Equal("Friend_020", TestWorld.Label("FightRecordLabel"));
        Assert.Null(TestWorld.Find("Notice"));

        Assert.True(TestWorld.Click("ReportBackBtn"));
        // After going back, an empty log shows the notice and no description rows.
        TestData.Reply(NetProtocol.CP_LOAD_FRIEND_LOG, new FriendLog_List());
        Assert.True(TestWorld.Click("ReportBtn"));
        TestWorld.RunUntil(() => TestWorld.Find("Notice") != null);
        Assert.Equal("prefabs_31_02", TestWorld.Label("NoFightRecordLabel"));
        Assert.Null(TestWorld.Find("DescLabel"));
    }

    [Fact]
    public void TheRulePanelShowsItsTitleAndTextAndCloses()
    {
        Open(Friends(Three[0]));
        // The rule panel's title and text use the keys Friend_004 and Friend_013, and CloseBtn
        // removes its instance.
        Assert.True(TestWorld.Click("RulesBtn"));
        Assert.Equal("Friend_004", TestWorld.Label("TitleLabel"));
        Assert.Equal("Friend_013", TestWorld.Label("rule"));
        Assert.True(TestWorld.Click("CloseBtn"));
        Assert.Null(TestWorld.Find("FriendRulePanel(Clone)"));
    }
}
