/*
 * Tests for the activity panel, the activity manager, rankings, event counters and unlocks, run
 * inside a simulated game world. Each test builds protocol messages with Conf, State or
 * Activities. Any server reply is queued with TestData.Reply before the action that sends the
 * request. The world is then stepped with Frames or RunUntil. Assertions read scene objects and
 * labels by name, or decode the requests that TestData.Server recorded. Manager singletons such as
 * NewActivityMG and DataCenter keep their state between calls, so a test that loads data directly
 * resets it at the end.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ProtoBuf;
using UnityEngine;
using Xunit;

public class ActivityTests
{
    /// <summary>
    /// Builds an activity config with exactly one condition, whose single target and finish value
    /// come from the arguments, and a fixed time window of 100 to 200. The reward array is read as
    /// item id and count pairs, so (100001, 1000) gives one reward of 1000.
    /// </summary>
    private static Cmd.NewActivityConf Conf(int tid, int title, NewActivityType show, int type, int target, int finish, params int[] reward)
    {
        Cmd.NewActivityConf conf = new Cmd.NewActivityConf
        {
            tid = tid, title_type = title, repeat = 1, show_type = (int)show, title = "Title" + title,
            begin_time = 100, end_time = 200, time_show = "Time", message = "Msg" + tid,
            condition_word = "Cond" + tid, before_text = "Before", after_text = "After",
        };
        Cmd.NewActivityCondition condition = new Cmd.NewActivityCondition { type = type, finish_value = finish };
        condition.target.Add(target);
        conf.condition_list.Add(condition);
        // The guard i + 1 < Length stops at the last whole pair. With three values, only the first
        // pair becomes a reward and the odd one is dropped.
        for (int i = 0; i + 1 < reward.Length; i += 2)
            conf.reward_list.Add(new Cmd.NewActivityReward { item_idx = reward[i], item_num = reward[i + 1] });
        return conf;
    }

    /// <summary>
    /// Builds a server state whose one condition holds the current count. In these tests, state 1
    /// leaves an activity not done and state 2 marks it done, as the HasDone checks on 1001 and
    /// 1002 show.
    /// </summary>
    private static Cmd.NewActivityState State(int tid, int state, int count)
    {
        Cmd.NewActivityState s = new Cmd.NewActivityState { tid = tid, state = state };
        s.condition_list.Add(new Cmd.NewActivityCondition { count = count });
        return s;
    }

    /// <summary>Title 1: hero upgrades 1 of 3 (1001) and a done one (1002); title 2: an exchange of 2 keys, twice.</summary>
    private static Cmd.ActivityInfo_Response Activities()
    {
        // Activity 1001 counts hero upgrades and stands at 1 of 3. Activity 1002 is done and not
        // yet claimed, which drives the red points. Activity 2001 has no progress.
        Cmd.ActivityInfo_Response r = new Cmd.ActivityInfo_Response();
        r.activity_conf_list.Add(Conf(1001, 1, NewActivityType.NewServerReward, (int)GameEventType.UpgradeHero, 0, 3, 100001, 1000));
        r.activity_conf_list.Add(Conf(1002, 1, NewActivityType.NewServerReward, 0, 0, 1, 100003, 50));
        // For the exchange, the target is the item tid to hand in and the finish value is how many
        // are taken per exchange. Raising repeat to 2 allows two exchanges: with 4 items, the
        // first leaves 2 and the second leaves 0.
        Cmd.NewActivityConf exchange = Conf(2001, 2, NewActivityType.Exchange, 0, 40001, 2, 100002, 10);
        exchange.repeat = 2;
        r.activity_conf_list.Add(exchange);
        r.activity_list.Add(State(1001, 1, 1));
        r.activity_list.Add(State(1002, 2, 1));
        r.activity_list.Add(State(2001, 1, 0));
        return r;
    }

    /// <summary>
    /// Loads the activities through a real game entry, then opens the panel and returns its static
    /// instance.
    /// </summary>
    private static BenefitActivityLogic1 OpenPanel(Cmd.ActivityInfo_Response activities)
    {
        bool loaded = false;
        // The listener is added before entering the game, so it sees the load reply. It is removed
        // afterwards, so the protocol event does not keep calling a handler left over from this
        // test.
        EventCenterWithFunc<Net.NetProtocol>.EventFunc onLoad = _ => loaded = true;
        EventMG.ProtocolEvent.AddFunc(Net.NetProtocol.CP_LOAD_NEW_ACTIVITY, onLoad);
        // The activity load reply is queued from the callback that EnterGame takes.
        TestWorld.EnterGame(null, () => TestData.Reply(Net.NetProtocol.CP_LOAD_NEW_ACTIVITY, activities));
        TestWorld.RunUntil(() => loaded);
        EventMG.ProtocolEvent.DelFunc(Net.NetProtocol.CP_LOAD_NEW_ACTIVITY, onLoad);
        UiFactory.Ins.ShowUI(UiPrefabName.BenefitActivityPanel1, true, false);
        // Two frames give the panel time to build its title items and rows before the tests read
        // them.
        TestWorld.Frames(2);
        return BenefitActivityLogic1.s_Instance;
    }

    private static bool RedPoint(string item)
    {
        return TestWorld.Find(item).GetComponent<BenefitActivityItem>().redPoint.activeSelf;
    }

    private static string RowLabel(string row, string child)
    {
        return TestWorld.Find(row).transform.Find(child).GetComponentInChildren<UILabel>().text;
    }

    /// <summary>
    /// Gives both normal rows (conditionLabel) and leaderboard rows (playerName) in the order
    /// TestWorld.Labels lists them, so the tests also check row order.
    /// </summary>
    private static List<string> Rows()
    {
        return TestWorld.Labels().Where(l => l.StartsWith("conditionLabel") || l.StartsWith("playerName")).ToList();
    }

    /// <summary>
    /// Waits until the wait bar is no longer cached, which marks the claim reply as handled. One
    /// more frame then lets the panel redraw its rows.
    /// </summary>
    private static void Claim(string button)
    {
        Assert.True(TestWorld.Click(button));
        TestWorld.RunUntil(() => !UiFactory.Ins.cachePrefab.ContainsKey(UiPrefabName.WaitProBar));
        TestWorld.Frames(1);
    }

    /// <summary>
    /// The body of a reward request is a single int, the id of the claimed activity, taken from the
    /// most recent such request.
    /// </summary>
    private static int LastClaim()
    {
        return SerializerFunc.Deserialize<int>(TestData.Server.Requests.Last(r => r.Key == (ushort)Net.NetProtocol.CP_RECV_NEW_ACTIVITY_REWARD).Value);
    }

    [Fact]
    public void ThePanelListsTheTitlesAndAClaimedRowGoes()
    {
        BenefitActivityLogic1 panel = OpenPanel(Activities());
        // The panel opens on title 1 and shows the name of title 2 on its second item.
        Assert.Equal("Title1", panel.titleNode.GetComponentInChildren<UILabel>().text);
        Assert.Equal("Title2", TestWorld.Find("BenefitActivityItem(Clone)2").GetComponentInChildren<UILabel>().text);
        // Title 1 has a red point because 1002 is done and unclaimed. The exchange title has none
        // because the player holds no exchange items yet.
        Assert.True(RedPoint("BenefitActivityItem(Clone)1"));
        Assert.False(RedPoint("BenefitActivityItem(Clone)2"));
        // The done row 1002 is listed before the unfinished 1001, and the description shows the
        // message of that first row.
        Assert.Equal(new[] { "conditionLabel: Cond1002", "conditionLabel: Cond1001" }, Rows());
        Assert.Equal("Msg1002", TestWorld.Label("Description"));
        panel.UnshowBenefitActivityLogic();
        TestWorld.Frames(1);
        Assert.Null(TestWorld.Find("BenefitActivityPanel1(Clone)"));
        // After the panel closes, the main activity button keeps its red point, because 1002 is
        // still unclaimed.
        Assert.True(MainActivityUiLogic.s_Instance.redPoint.activeSelf);

        UiFactory.Ins.ShowUI(UiPrefabName.BenefitActivityPanel1, true, false);
        TestWorld.Frames(2);
        List<UiPrefabName> shown = new List<UiPrefabName>();
        // The listener is added only after the panel reopens, so it records just the prefabs shown
        // during the claim.
        Singleton<NotificationMG>.Ins.AddListener<UiPrefabName, GameObject>(AllEvent.UiFactory_Displayed_Prefab, (name, go) => shown.Add(name));
        // Passing 5 as the third argument makes the claim reply fail. Errors are logged and the
        // wait bar was shown, but both rows stay.
        TestData.Reply(Net.NetProtocol.CP_RECV_NEW_ACTIVITY_REWARD, null, 5);
        Assert.NotEmpty(TestData.Errors(() => Claim("m_getRewardBtn")));
        Assert.Contains(UiPrefabName.WaitProBar, shown);
        Assert.Equal(2, Rows().Count);
        TestData.Reply(Net.NetProtocol.CP_RECV_NEW_ACTIVITY_REWARD, null);
        Claim("m_getRewardBtn");
        // A successful claim sends 1002. Its row leaves the list, it is marked as rewarded, and
        // title 1 loses its red point, since 1001 is not done.
        Assert.Equal(1002, LastClaim());
        Assert.Equal(new[] { "conditionLabel: Cond1001" }, Rows());
        Assert.True(Singleton<NewActivityMG>.Ins.getConfigById(1002).HasGetReward);
        Assert.False(RedPoint("BenefitActivityItem(Clone)1"));
    }

    [Fact]
    public void ClaimingTheLastRowOfATitleShowsTheNextTitleWholeAndOthersLeaveItsRows()
    {
        // Title 1 holds only the claimable 1002, and title 2 holds two unfinished rows.
        Cmd.ActivityInfo_Response activities = new Cmd.ActivityInfo_Response();
        activities.activity_conf_list.Add(Conf(1002, 1, NewActivityType.NewServerReward, 0, 0, 1));
        activities.activity_conf_list.Add(Conf(1101, 2, NewActivityType.NewServerReward, 0, 0, 1));
        activities.activity_conf_list.Add(Conf(1102, 2, NewActivityType.NewServerReward, 0, 0, 1));
        activities.activity_list.Add(State(1002, 2, 1));
        activities.activity_list.Add(State(1101, 1, 0));
        activities.activity_list.Add(State(1102, 1, 0));
        OpenPanel(activities);

        Claim("m_getRewardBtn");
        // Claiming the only row of title 1 removes that title's item, and the panel moves to title
        // 2 with both of its rows.
        Assert.Null(TestWorld.Find("BenefitActivityItem(Clone)1"));
        Assert.Equal(new[] { "conditionLabel: Cond1101", "conditionLabel: Cond1102" }, Rows());
        // A late update for the already claimed 1002 does not bring its row back into title 2.
        Singleton<NewActivityMG>.Ins.updateNewActivityInfo(State(1002, 2, 1));
        Assert.Equal(new[] { "conditionLabel: Cond1101", "conditionLabel: Cond1102" }, Rows());
    }

    [Fact]
    public void ExchangeRowsTakeTheirItemsUntilNoTimesAreLeft()
    {
        BenefitActivityLogic1 panel = OpenPanel(Activities());
        Dictionary<int, ItemData> items = Singleton<DataCenter>.Ins.m_PlayerData.m_ItemDatas;
        // Four items of the exchange tid are added after loading. Clicking the title 2 item makes
        // the panel recheck the exchange, which now turns its red point on and shows the 2 items
        // needed.
        items[7] = new ItemData(new Cmd.ItemData_Response { idx = 7, tid = 40001, num = 4 });
        Assert.True(TestWorld.Click("BenefitActivityItem(Clone)2"));
        Assert.True(RedPoint("BenefitActivityItem(Clone)2"));
        Assert.Equal("2", TestWorld.Label("item1"));

        Claim("exchangeBtn");
        // Each exchange sends 2001, takes 2 items (4 to 2) and uses up one repeat (2 to 1).
        Assert.Equal(2001, LastClaim());
        Assert.Equal(2, items[7]._Num);
        Assert.Equal(1, Singleton<NewActivityMG>.Ins.getConfigById(2001).leftRepeatTimes);

        Claim("exchangeBtn");
        // The second exchange takes the last 2 items, so the item entry is removed. With no
        // repeats left, the title 2 item goes and the panel returns to title 1.
        Assert.False(items.ContainsKey(7));
        Assert.Null(TestWorld.Find("BenefitActivityItem(Clone)2"));
        Assert.Equal("Title1", panel.titleNode.GetComponentInChildren<UILabel>().text);
    }

    [Fact]
    public void RankTitlesNeedAGuildAndShowItsRanking()
    {
        Cmd.ActivityInfo_Response activities = new Cmd.ActivityInfo_Response();
        // Five reward pairs are set, but a row has only four prize slots. Both rows target the
        // guild ranking.
        activities.activity_conf_list.Add(Conf(3001, 3, NewActivityType.Rank, 0, (int)ActivityRankType.GuildRank, 1, 100001, 1, 100002, 2, 100003, 3, 40001, 4, 40002, 5));
        activities.activity_conf_list.Add(Conf(3002, 3, NewActivityType.Rank, 0, (int)ActivityRankType.GuildRank, 1));
        activities.activity_conf_list[0].condition_word = "First_{0}";
        activities.activity_conf_list[1].condition_word = "Second_{0}";
        activities.activity_conf_list[0].message = "Rank_Msg";
        activities.activity_list.Add(State(3001, 1, 2));
        activities.activity_list.Add(State(3002, 1, 2));
        BenefitActivityLogic1 panel = OpenPanel(activities);
        // Without a guild the notice shows and no ranking rows are built.
        Assert.True(panel.NoticeLabelNode.activeSelf);
        Assert.Empty(Rows());

        // Writes a language file under the test root and switches to it, so the message of 3001 is
        // formatted through Localization.
        File.WriteAllText(Path.Combine(TestData.Root, "Resources", "Lang_Activity.txt"), "Rank_Msg = {1} ranks {0}");
        Localization.instance.currentLanguage = "Lang_Activity";
        GuildDataCenter guild = Singleton<DataCenter>.Ins.m_GuildData;
        Cmd.Guild_Response mine = new Cmd.Guild_Response { guildname = "Owls" };
        // Owls is the player's guild and comes first in the guild list, with Hawks second.
        guild.myGuildInfo.guild = mine;
        guild.totalGuildInfo.Add(mine);
        guild.totalGuildInfo.Add(new Cmd.Guild_Response { guildname = "Hawks" });
        // Rebuilds title 3 now that guild data exists. Without this call the panel keeps the
        // notice.
        panel.UpdateChildAllItems(3);
        TestWorld.Frames(1);

        Assert.False(panel.NoticeLabelNode.activeSelf);
        // Each row's condition word is formatted with a guild name in list order: First_{0} gets
        // Owls and Second_{0} gets Hawks. The description formats {1} as Owls and {0} as 2.
        Assert.Equal(new[] { "playerName: First_Owls", "playerName: Second_Hawks" }, Rows());
        Assert.Equal("Owls ranks 2", TestWorld.Label("Description"));
        // Four prize slots show the first four of five prizes.
        Assert.Equal("4", RowLabel("BenefitActivityItemLeaderBoard(Clone)2", "item4"));

        // The first row, updated as done, shows its mark.
        Transform mark = TestWorld.Find("BenefitActivityItemLeaderBoard(Clone)2").transform.Find("m_sprite");
        Assert.False(mark.gameObject.activeSelf);
        Singleton<NewActivityMG>.Ins.updateNewActivityInfo(State(3001, 2, 1));
        TestWorld.Frames(1);
        Assert.True(mark.gameObject.activeSelf);
        // The done mark appears, but on this rank title the rows keep their order and neither row
        // leaves.
        Assert.Equal(new[] { "playerName: First_Owls", "playerName: Second_Hawks" }, Rows());
    }

    [Fact]
    public void ARechargePackageShowsItsOwnPanelAndGoesWhenClaimed()
    {
        Cmd.ActivityInfo_Response activities = new Cmd.ActivityInfo_Response();
        activities.activity_conf_list.Add(Conf(4001, 4, NewActivityType.RechargePackage, 0, 0, 1, 100001, 10, 100003, 20));
        activities.activity_conf_list.Add(Conf(1001, 5, NewActivityType.NewServerReward, 0, 0, 1));
        activities.activity_list.Add(State(4001, 2, 1));
        activities.activity_list.Add(State(1001, 1, 0));
        BenefitActivityLogic1 panel = OpenPanel(activities);
        // A recharge package title opens in its own panel in place of the right-hand content. Its
        // two rewards fill slots item1 and item2, and no third slot exists.
        Assert.True(panel.RechargePackage.activeSelf);
        Assert.False(panel.rightContent.activeSelf);
        Assert.Equal(new[] { "10", "20" }, new[] { TestWorld.Label("item1"), TestWorld.Label("item2") });
        Assert.Null(TestWorld.Find("item3"));

        Claim("GetRewardBtn");
        Assert.Equal(4001, LastClaim());
        // Claiming sends 4001 and hides the package panel. The remaining title then shows its
        // normal row.
        Assert.False(panel.RechargePackage.activeSelf);
        Assert.Equal(new[] { "conditionLabel: Cond1001" }, Rows());
    }

    [Fact]
    public void ARechargePackageNotYetMetHidesItsClaimButton()
    {
        Cmd.ActivityInfo_Response activities = new Cmd.ActivityInfo_Response();
        activities.activity_conf_list.Add(Conf(4001, 4, NewActivityType.RechargePackage, 0, 0, 1, 100001, 10));
        activities.activity_list.Add(State(4001, 1, 0));
        BenefitActivityLogic1 panel = OpenPanel(activities);
        Assert.True(panel.RechargePackage.activeSelf);
        Assert.Equal("10", TestWorld.Label("item1"));
        // With the package in state 1, the reward still shows but the claim button does not exist.
        Assert.Null(TestWorld.Find("GetRewardBtn"));
    }

    [Fact]
    public void AQuestionRowIsLeftOutAndTheOtherRowsShow()
    {
        Cmd.ActivityInfo_Response activities = new Cmd.ActivityInfo_Response();
        activities.activity_conf_list.Add(Conf(6001, 1, NewActivityType.Q_A, 0, 0, 1));
        activities.activity_conf_list.Add(Conf(6002, 1, NewActivityType.NewServerReward, 0, 0, 1));
        activities.activity_list.Add(State(6001, 1, 0));
        activities.activity_list.Add(State(6002, 1, 0));
        // A question-and-answer activity is skipped without logging errors, leaving only the other
        // row.
        Assert.Empty(TestData.Errors(() => OpenPanel(activities)));
        Assert.Equal(new[] { "conditionLabel: Cond6002" }, Rows());
    }

    [Fact]
    public void AnUnfinishedRowWithAJumpJumps()
    {
        Cmd.ActivityInfo_Response activities = Activities();
        // Adds a jump to the unfinished 1001. Its row is the third row object, and its button
        // shows the text key ending _02, while a done row shows _01.
        activities.activity_conf_list[0].jump_ui = 1;
        OpenPanel(activities);
        // The cached main scene object is kept so that a new one after the click shows that the
        // jump rebuilt the main scene.
        GameObject main = UiFactory.Ins.cachePrefab[UiPrefabName.MainScene];
        GameObject row = TestWorld.Find("BenefitActivityItemNewServer(Clone)3");
        Assert.Equal("prefabs_NewActivity_02", RowLabel("BenefitActivityItemNewServer(Clone)3", "m_getRewardBtn"));

        Assert.True(UICamera.Click(row.transform.Find("m_getRewardBtn").gameObject));
        Assert.NotSame(main, UiFactory.Ins.cachePrefab[UiPrefabName.MainScene]);
        // The click jumps instead of claiming, so no reward request for 1001 is sent.
        Assert.DoesNotContain(TestData.Server.Requests, r => r.Key == (ushort)Net.NetProtocol.CP_RECV_NEW_ACTIVITY_REWARD && SerializerFunc.Deserialize<int>(r.Value) == 1001);
    }

    [Fact]
    public void TheLoadBuildsTheActivitiesAPushAndACounterUpdateThem()
    {
        OpenPanel(Activities());
        NewActivityMG activities = Singleton<NewActivityMG>.Ins;
        // Title types come back as 1 and 2, one entry per title with activities.
        Assert.Equal(new[] { 1, 2 }, activities.getNewActivityByTitleType());
        Assert.False(activities.getConfigById(1001).HasDone);
        Assert.True(activities.getConfigById(1002).HasDone);
        Assert.Equal("1/3", RowLabel("BenefitActivityItemNewServer(Clone)3", "progressLabel"));

        // The counter continues from the loaded count, so one hero upgrade moves 1001 from 1 to 2
        // of 3 and the row label follows.
        EventMG.GameEvent.PostEvent(GameEventType.UpgradeHero);
        Assert.Equal(2, activities.getConfigById(1001).ConditionList[0].currentValue);
        Assert.Equal("2/3", RowLabel("BenefitActivityItemNewServer(Clone)3", "progressLabel"));

        // A pushed state sync with state 2 and count 3 marks 1001 done. Its progress reads 3/3 and
        // its button switches to the _01 text.
        TestData.Server.Push((ushort)Net.NetProtocol.CP_SYNC_NEW_ACTIVITY_STATE, SerializerFunc.Serialize(State(1001, 2, 3)));
        TestWorld.RunUntil(() => activities.getConfigById(1001).HasDone);
        Assert.Equal("3/3", RowLabel("BenefitActivityItemNewServer(Clone)3", "progressLabel"));
        Assert.Equal("prefabs_NewActivity_01", RowLabel("BenefitActivityItemNewServer(Clone)3", "m_getRewardBtn"));
    }

    [Fact]
    public void SortingActivitiesPutsTheDoneOnesFirst()
    {
        List<NewActivityConf> list = new[] { false, true, false, true, false }.Select((done, i) => new NewActivityConf { ID = i, HasDone = done }).ToList();
        // The sort puts every done config before every unfinished one.
        list.Sort();
        Assert.Equal(new[] { true, true, false, false, false }, list.Select(c => c.HasDone));
    }

    [Fact]
    public void AStateOfAnUnknownActivityLeavesTheOthersLoaded()
    {
        Cmd.ActivityInfo_Response response = Activities();
        // The state for the unknown id 9999 comes first. The others must still load after it, and
        // listing 1002 in the history marks it as rewarded.
        response.activity_list.Insert(0, State(9999, 2, 1));
        response.history_activity_list.Add(1002);
        Singleton<NewActivityMG>.Ins.setNewActivityInfo(response);

        Assert.Null(Singleton<NewActivityMG>.Ins.getConfigById(9999));
        Assert.False(Singleton<NewActivityMG>.Ins.getConfigById(1001).HasDone);
        Assert.True(Singleton<NewActivityMG>.Ins.getConfigById(1002).HasGetReward);
        Assert.Equal(new[] { 1, 2 }, Singleton<NewActivityMG>.Ins.getNewActivityByTitleType());
        // An empty response clears the manager, so these activities do not carry over into other
        // tests.
        Singleton<NewActivityMG>.Ins.setNewActivityInfo(new Cmd.ActivityInfo_Response());
    }

    [Fact]
    public void RankingsAreAskedForAndMyRankOrPointsGoIntoAMessage()
    {
        TestWorld.Boot();
        Cmd.AllRankingList reply = new Cmd.AllRankingList();
        Cmd.RankingList gold = new Cmd.RankingList { type = 0, myself = new Cmd.AllRankingData { rolename = "Aster", ranking = 3, num = 900 } };
        gold.data_list.Add(new Cmd.AllRankingData { rolename = "Vega", ranking = 1, num = 2000 });
        reply.rank_list.Add(gold);
        reply.rank_list.Add(new Cmd.RankingList { type = 1, myself = new Cmd.AllRankingData { ranking = 0, num = 5 } });
        // One queued ranking reply holds list type 0, with the player at rank 3 with 900 points,
        // and list type 1, where the player's rank is 0.
        TestData.Reply(Net.NetProtocol.CP_LOAD_RANKING, reply);
        int before = TestData.Server.Requests.Count;
        // Each of the two sends issues a ranking request: first with request type 1, then with
        // type 2. The wait also needs the type 1 list stored under the player's own ranks.
        Singleton<RankMG>.Ins.sendRequestForMyselfRank();
        Singleton<RankMG>.Ins.sendRequestForAllRank();
        TestWorld.RunUntil(() => TestData.Server.Requests.Skip(before).Count(r => r.Key == (ushort)Net.NetProtocol.CP_LOAD_RANKING) == 2 && Singleton<DataCenter>.Ins.mRankingData.MyselfRankList.ContainsKey(1));

        List<int> asked = TestData.Server.Requests.Skip(before).Where(r => r.Key == (ushort)Net.NetProtocol.CP_LOAD_RANKING)
            .Select(r => SerializerFunc.Deserialize<Cmd.Ranking_Request>(r.Value).requesttype).ToList();
        Assert.Equal(new[] { 1, 2 }, asked);
        NewActivityRankUtility ranks = Singleton<NewActivityRankUtility>.Ins;
        Assert.Equal("Vega", ranks.getRankingDataByType(0)[0].rolename);
        // {GoldRank} and {GoldRankPoint} take the player's rank and points from list type 0.
        // {ConsumeRank} reads list type 1, where a rank of 0 is replaced by a fixed text.
        Assert.Equal("You are 3rd", ranks.replaceStr("You are {GoldRank}rd"));
        Assert.Equal("900 points", ranks.replaceStr("{GoldRankPoint} points"));
        Assert.Equal("未上榜 (5)", ranks.replaceStr("{ConsumeRank} (5)"));
    }

    /// <summary>
    /// Collects what counters report. Updates gets the second value of each progress report, and
    /// Achieved gets the data passed when a target is reached, which in these tests is the event
    /// type.
    /// </summary>
    private class Progress
    {
        public readonly List<int> Updates = new List<int>();
        public readonly List<object> Achieved = new List<object>();

        public EventLogic Accept(GameEventType type, int additionalId, int target, int init = 0)
        {
            // Looks up the counter for the event type, extra id and target, then starts it at init
            // with the two callbacks.
            EventLogic logic = Singleton<GameEventMG>.Ins.GetEventLogicByType((int)type, additionalId, target);
            logic.Accept(init, type, data => Updates.Add((int)EventData.Second(data)), data => Achieved.Add(data), true);
            return logic;
        }
    }

    [Fact]
    public void EachCounterCountsItsEventAndReportsItsTarget()
    {
        TestWorld.EnterGame();
        PlayerData player = Singleton<DataCenter>.Ins.m_PlayerData;
        // Item index 7 holds the tid that the UseAppointItem counter watches, and index 8 holds a
        // different tid. Indexes 11 to 13 are the equips whose wear events are posted.
        player.m_ItemDatas[7] = new ItemData(new Cmd.ItemData_Response { idx = 7, tid = 40001, num = 5 });
        player.m_ItemDatas[8] = new ItemData(new Cmd.ItemData_Response { idx = 8, tid = 100001, num = 5 });
        player.m_ItemDatas[11] = new ItemData(new Cmd.ItemData_Response { idx = 11, tid = 50001, num = 1 });
        player.m_ItemDatas[12] = new ItemData(new Cmd.ItemData_Response { idx = 12, tid = 50002, num = 1 });
        player.m_ItemDatas[13] = new ItemData(new Cmd.ItemData_Response { idx = 13, tid = 50003, num = 1 });
        Progress p = new Progress();

        p.Accept(GameEventType.UpgradeHero, 0, 2);
        p.Accept(GameEventType.UpgradeEquip, 0, 1);
        p.Accept(GameEventType.UseAppointItem, 40001, 3);
        p.Accept(GameEventType.WonLevelStar, 0, 5, 1);
        p.Accept(GameEventType.WearAppointedQualityEquip, 3, 3);
        EventMG.GameEvent.PostEvent(GameEventType.UpgradeHero);
        EventMG.GameEvent.PostEvent(GameEventType.UpgradeHero);
        EventMG.GameEvent.PostEvent(GameEventType.UpgradeEquip);
        // Using item 8 is ignored because its tid differs. Using 3 of item 7 reports 3 and reaches
        // the target of 3.
        EventMG.GameEvent.PostEvent(GameEventType.UseAppointItem, new EventData(8, 4));
        EventMG.GameEvent.PostEvent(GameEventType.UseAppointItem, new EventData(7, 3));
        // The star counter starts at 1 and adds the second value of each pass: 1 + 3 = 4, then 4 +
        // 1 = 5, which reaches 5.
        EventMG.GameEvent.PostEvent(GameEventType.PassAppointedLevel, new EventData(1, 3));
        EventMG.GameEvent.PostEvent(GameEventType.PassAppointedLevel, new EventData(2, 1));
        EventMG.GameEvent.PostEvent(GameEventType.WearAppointedQualityEquip, 12);
        EventMG.GameEvent.PostEvent(GameEventType.WearAppointedQualityEquip, 13);
        EventMG.GameEvent.PostEvent(GameEventType.WearAppointedQualityEquip, 11);
        // The reports run: hero 1 and 2, equip 1, item 3, stars 4 and 5, and a single wear report
        // of 3. Every counter reaches its target in the order it was accepted.
        Assert.Equal(new[] { 1, 2, 1, 3, 4, 5, 3 }, p.Updates);
        Assert.Equal(new object[] { GameEventType.UpgradeHero, GameEventType.UpgradeEquip, GameEventType.UseAppointItem, GameEventType.WonLevelStar, GameEventType.WearAppointedQualityEquip }, p.Achieved);

        p = new Progress();
        // Accepting with init 10 writes 10 into the player's challenge point count. The counter
        // then reads that field, and later the guild's consumecb, when its event is posted.
        player.ConmuseArcadePoint = -10000;
        p.Accept(GameEventType.UseChallengePoint, 0, 30, 10);
        Assert.Equal(10, player.ConmuseArcadePoint);
        player.ConmuseArcadePoint = 30;
        EventMG.GameEvent.PostEvent(GameEventType.UseChallengePoint);
        Singleton<DataCenter>.Ins.m_GuildData.myGuildInfo.consumecb = 40;
        p.Accept(GameEventType.UseGuildContribution, 0, 100);
        Singleton<DataCenter>.Ins.m_GuildData.myGuildInfo.consumecb = 100;
        EventMG.GameEvent.PostEvent(GameEventType.UseGuildContribution);
        Assert.Equal(new[] { 30, 100 }, p.Updates);
        Assert.Equal(new object[] { GameEventType.UseChallengePoint, GameEventType.UseGuildContribution }, p.Achieved);
    }

    [Fact]
    public void ACounterReportsItsTargetOnceAndADeletedOneNothing()
    {
        TestWorld.Boot();
        Progress p = new Progress();
        // The hero counter reaches its target of 1 on the first post. The second post reports
        // nothing more, and the deleted equip counter reports nothing.
        p.Accept(GameEventType.UpgradeHero, 0, 1);
        EventLogic deleted = p.Accept(GameEventType.UpgradeEquip, 0, 1);
        Singleton<GameEventMG>.Ins.DelEvent(deleted);
        EventMG.GameEvent.PostEvent(GameEventType.UpgradeHero);
        EventMG.GameEvent.PostEvent(GameEventType.UpgradeHero);
        EventMG.GameEvent.PostEvent(GameEventType.UpgradeEquip);
        Assert.Equal(new[] { 1 }, p.Updates);
        Assert.Equal(new object[] { GameEventType.UpgradeHero }, p.Achieved);

        Progress reached = new Progress();
        // A counter accepted with its target already reached reports at once. An event type
        // without a counter gives null.
        reached.Accept(GameEventType.UpgradeHero, 0, 2, 2);
        Assert.Equal(new object[] { GameEventType.UpgradeHero }, reached.Achieved);
        Assert.Null(Singleton<GameEventMG>.Ins.GetEventLogicByType((int)GameEventType.LoginVIPUser, 0, 1));
    }

    [Fact]
    public void UnlocksCallBackAtOnceWithoutAConditionElseWhenItsEventIsAchieved()
    {
        TestWorld.EnterGame();
        List<object> unlocked = new List<object>();
        // Quest 1 and system 1 call back at once with their ids. Quest 2 waits. System 2 calls
        // back once the guild contribution is 100.
        Singleton<UnLockMG>.Ins.CheckQuestUnLock(1, unlocked.Add);
        Singleton<UnLockMG>.Ins.CheckQuestUnLock(2, unlocked.Add);
        Singleton<UnLockMG>.Ins.CheckSystemUnLock(1, unlocked.Add);
        Singleton<DataCenter>.Ins.m_GuildData.myGuildInfo.consumecb = 100;
        Singleton<UnLockMG>.Ins.CheckSystemUnLock(2, unlocked.Add);
        Assert.Equal(new object[] { 1, 1, 2 }, unlocked);

        EventMG.GameEvent.PostEvent(GameEventType.UpgradeHero);
        Assert.Equal(3, unlocked.Count);
        // Quest 2 calls back with 2 only on the second hero upgrade.
        EventMG.GameEvent.PostEvent(GameEventType.UpgradeHero);
        Assert.Equal(new object[] { 1, 1, 2, 2 }, unlocked);

        unlocked.Clear();
        // Of quests 1 to 3, quest 1 reports at once and quest 2 reports after two hero upgrades,
        // while quest 3 gives nothing.
        Singleton<UnLockMG>.Ins.CheckQuestUnLockList(new List<int> { 1, 2, 3 }, unlocked.Add);
        EventMG.GameEvent.PostEvent(GameEventType.UpgradeHero);
        EventMG.GameEvent.PostEvent(GameEventType.UpgradeHero);
        Assert.Equal(new object[] { 1, 2 }, unlocked);
    }
}
