/*
 * Drives the guild screens through the test world: each test enters the game with a scripted
 * role-guild reply, opens a panel, clicks named objects and runs frames until the server's answer
 * has changed the UI or the guild data. A reply is set with TestData.Reply before the action that
 * sends its request, or written as a paged list file with ListReply. Sent and AllSent read back
 * what the client sent; tests take a count before an action and compare after, because the request
 * log keeps growing from step to step. OpenHall calls Enter first and sets the member,
 * application, log and ranking replies before the hall is shown, so the hall's first loads find
 * them.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Cmd;
using Net;
using UnityEngine;
using Xunit;

public class GuildTests
{
    /// <summary>
    /// The player's guild in every test that enters with a post. Its guildidx 31004 is what
    /// Data.guildId and the member request must carry, and its exp of 750 against the 3000 the hall
    /// shows gives the level bar 750 / 3000 = 0.25.
    /// </summary>
    private static readonly Guild_Response Dawnguard = new Guild_Response { guildname = "Dawnguard", guildidx = 31004, guildlv = 2, guildexp = 750, chairmanname = "Aster", memnum = 3, guildrank = 4 };

    private static GuildDataCenter Data { get { return Singleton<DataCenter>.Ins.m_GuildData; } }

    /// <summary>
    /// Counts every request recorded so far under that code, including those from earlier steps of
    /// the same test. Callers therefore compare against a count taken before the action.
    /// </summary>
    private static int Sent(NetProtocol code) { return TestData.Server.Requests.Count(r => r.Key == (ushort)code); }

    /// <summary>
    /// Decodes each recorded request of that code as protobuf T, in the order sent, so Last() is
    /// the most recent one and Skip(n) drops those sent before a saved count.
    /// </summary>
    private static List<T> AllSent<T>(NetProtocol code) { return TestData.Server.Requests.Where(r => r.Key == (ushort)code).Select(r => ProtoBuf.SerializerFunc.Deserialize<T>(r.Value)).ToList(); }

    private static string Alert() { return TestWorld.Label("textlabel") ?? TestWorld.Label("textLabel"); }

    /// <summary>A list the server stand-in answers a page at a time.</summary>
    private static void ListReply<T>(NetProtocol code, T list)
    {
        // The file is named after the protocol's numeric value with ".list" and holds the whole
        // serialized list.
        File.WriteAllBytes(Path.Combine(TestData.Replies, (int)code + ".list"), ProtoBuf.SerializerFunc.Serialize(list));
    }

    /// <summary>Enters the game with 500 tokens, in Dawnguard at that post (none when null).</summary>
    private static void Enter(EGuildPowerType? post)
    {
        // 500 tokens is the starting balance; creating a guild costs the 200 shown on the create
        // panel, leaving 300.
        TestWorld.EnterGame(new Role_Reponse { rolename = "Aster", viplevel = 3, token = 500 });
        // A null post becomes guildpost 0 through GetValueOrDefault and a null guild, which is how
        // a player outside any guild is entered.
        RoleGuild_Response info = new RoleGuild_Response { guildpost = (int)post.GetValueOrDefault(), guild = post == null ? null : Dawnguard };
        // The single award entry marks this reply, so the wait below can tell that this load, and
        // not an older one, has been applied.
        info.awardlist.Add(1);
        TestData.Reply(NetProtocol.CP_LOAD_ROLEGUILD, info);
        // The count is taken before the load so the wait needs a new request, not one an earlier
        // test left in the log.
        int loads = Sent(NetProtocol.CP_LOAD_ROLEGUILD);
        Singleton<GuildMG>.Ins.LoadRoleGuildData();
        // Both conditions are needed: the request must have gone out and its reply must have
        // reached the guild data.
        TestWorld.RunUntil(() => Sent(NetProtocol.CP_LOAD_ROLEGUILD) > loads && Data.myGuildInfo.awardlist.Count == 1);
    }

    /// <summary>Opens the hall on its member tab (a guild of three members).</summary>
    private static GuildHallPanelLogic OpenHall(EGuildPowerType post = EGuildPowerType.Chairman)
    {
        Enter(post);
        GuildMemberList members = new GuildMemberList();
        members.list.Add(new GuildMemberData { uid = 10001, rolename = "Aster", guildpost = 1, online = true, todaycb = 120 });
        members.list.Add(new GuildMemberData { uid = 20002, rolename = "Bram", guildpost = 2, online = true, todaycb = 80 });
        // Cora has no contribution set, so her row shows "0".
        members.list.Add(new GuildMemberData { uid = 20003, rolename = "Cora" });
        TestData.Reply(NetProtocol.CP_LOAD_GUILDMEMBER, members);
        GuildApplyList applies = new GuildApplyList();
        applies.list.Add(new GuildApplyData { uid = 20004, rolename = "Dell", level = 18, fightpoint = 5400 });
        applies.list.Add(new GuildApplyData { uid = 20005, rolename = "Eda", level = 11, fightpoint = 3100 });
        TestData.Reply(NetProtocol.CP_LOAD_GUILDAPPLY, applies);
        GuildLogList log = new GuildLogList();
        // 25 log entries, 60 seconds apart and named M1 to M25, give two full pages of 10 and a
        // last page of 5.
        for (int i = 1; i <= 25; i++)
            log.list.Add(new GuildLog_Response { type = 1, time = 1767225600 + i * 60, rolename = "M" + i });
        ListReply(NetProtocol.CP_LOAD_GUILDLOG, log);
        GuildList ranking = new GuildList();
        // 25 guilds ranked 1 to 25 with guildidx 31001 to 31025, so the first ranking row is guild
        // 31001.
        for (int r = 1; r <= 25; r++)
            ranking.list.Add(new Guild_Response { guildname = "Guild" + r, guildidx = 31000 + r, guildlv = 1, chairmanname = "Chief" + r, memnum = 10, guildrank = r });
        ListReply(NetProtocol.CP_LOAD_GUILDLIST, ranking);
        GuildHallPanelLogic hall = UiFactory.Ins.ShowUI(UiPrefabName.GuildHallPanel, true, false).GetComponent<GuildHallPanelLogic>();
        // The hall opens on its member tab; three member rows mean the member reply has been
        // drawn.
        TestWorld.RunUntil(() => Names<GuildMemberItemLogic>(m => m.NameLabel).Count == 3);
        return hall;
    }

    /// <summary>The text of that label of each row shown.</summary>
    private static List<string> Names<T>(System.Func<T, UILabel> label) where T : Component
    {
        // GetComponentsInChildren without includeInactive skips inactive objects, so only rows
        // currently shown are read, in hierarchy order, across every scene root.
        return PlayerLoop.Roots().SelectMany(r => r.GetComponentsInChildren<T>()).Select(row => label(row).text).ToList();
    }

    /// <summary>Runs the action, then frames until the reply to that code has come (NetMG posts each reply to its protocol event).</summary>
    private static void AwaitReply(NetProtocol code, System.Action action)
    {
        bool replied = false;
        // The handler is added before the action so a reply handled during the action itself is
        // not missed.
        EventCenterWithFunc<NetProtocol>.EventFunc seen = data => replied = true;
        EventMG.ProtocolEvent.AddFunc(code, seen);
        action();
        TestWorld.RunUntil(() => replied);
        // The handler is removed so later steps and tests do not keep setting a flag nobody reads.
        EventMG.ProtocolEvent.DelFunc(code, seen);
    }

    /// <summary>
    /// One down-arrow press per frame, repeated rows times, to scroll a list toward its end.
    /// </summary>
    private static void Drag(int rows)
    {
        for (int i = 0; i < rows; i++)
        {
            Input.PressKey(KeyCode.DownArrow);
            TestWorld.Frames(1);
        }
    }

    [Fact]
    public void AGuildIsCreatedForItsTokensThenTheSuccessPanelReloadsTheGuild()
    {
        // Entered with no guild, so the create panel can be opened.
        Enter(null);
        List<object> posted = new List<object>();
        // Collects every CreateOrAddGuild event posted while the panel works; exactly one is
        // expected.
        EventCenterWithFunc<GameEventType>.EventFunc listener = posted.Add;
        EventMG.GameEvent.AddFunc(GameEventType.CreateOrAddGuild, listener);
        UiFactory.Ins.ShowUI(UiPrefabName.CreateGuildPanel, true, false);
        TestWorld.Frames(1);
        // The cost label reads 200, which matches the drop from 500 to 300 tokens asserted below.
        Assert.Equal("200", TestWorld.Find("NeedItemNode").transform.Find("Label").GetComponent<UILabel>().text);

        TestWorld.Find("Input").GetComponent<UIInput>().text = "Dawnguard";
        Assert.True(TestWorld.Click("ButtonNode"));
        // The success panel appearing means the create reply has been handled.
        TestWorld.RunUntil(() => TestWorld.Find("GuildCreateSuccessPanel(Clone)") != null);
        EventMG.GameEvent.DelFunc(GameEventType.CreateOrAddGuild, listener);
        Assert.Equal("Dawnguard", AllSent<CreateGuild_Request>(NetProtocol.CP_CREATE_GUILD).Last().guildname);
        // A successful creation closes the create panel.
        Assert.Null(TestWorld.Find("CreateGuildPanel(Clone)"));
        Assert.Equal(300, Singleton<DataCenter>.Ins.m_PlayerData.token);
        Assert.Single(posted);

        // The success panel's OK button reloads the role's guild, so the reply naming Dawnguard is
        // set before the click.
        TestData.Reply(NetProtocol.CP_LOAD_ROLEGUILD, new RoleGuild_Response { guildpost = 1, guild = Dawnguard });
        Assert.True(TestWorld.Click("OkBtn"));
        // The guild id changes from 0 to 31004 only once the reload reply has been applied.
        TestWorld.RunUntil(() => Data.guildId == 31004);
        Assert.Null(TestWorld.Find("GuildCreateSuccessPanel(Clone)"));
    }

    [Fact]
    public void AnEmptyNameIsRefusedAndTheServersErrorsShowTheirAlerts()
    {
        // Entered with no guild, so the create panel can be used.
        Enter(null);
        int creations = Sent(NetProtocol.CP_CREATE_GUILD);
        UiFactory.Ins.ShowUI(UiPrefabName.CreateGuildPanel, true, false);
        TestWorld.Frames(1);
        // With nothing typed, the input shows its hint key.
        Assert.Equal("Guild_Create_105", TestWorld.Label("InputText"));
        // TestWorld.Labels reports each label as "name: text", so this counts shown alerts of the
        // bad-name message.
        System.Func<int> nameAlerts = () => TestWorld.Labels().Count(l => l == "textlabel: Msg_210100131");
        // An untouched input and an explicitly empty string are both refused, each adding one
        // alert and sending nothing.
        Assert.True(TestWorld.Click("ButtonNode"));
        Assert.Equal(1, nameAlerts());
        TestWorld.Find("Input").GetComponent<UIInput>().text = "";
        Assert.True(TestWorld.Click("ButtonNode"));
        Assert.Equal(2, nameAlerts());
        Assert.Equal(creations, Sent(NetProtocol.CP_CREATE_GUILD));

        // The next create request is answered with LOGIC_GUILD_NAME_INVALID; the client shows the
        // same bad-name alert as for an empty name.
        TestData.Reply(NetProtocol.CP_CREATE_GUILD, null, (ushort)RESULT.LOGIC_GUILD_NAME_INVALID);
        TestWorld.Find("Input").GetComponent<UIInput>().text = "Dawnguard";
        AwaitReply(NetProtocol.CP_CREATE_GUILD, () => Assert.True(TestWorld.Click("ButtonNode")));
        Assert.Equal(3, nameAlerts());
        // A failed creation keeps the create panel open and charges no tokens.
        Assert.NotNull(TestWorld.Find("CreateGuildPanel(Clone)"));
        Assert.Equal(500, Singleton<DataCenter>.Ins.m_PlayerData.token);

        // LOGIC_GUILD_HAVE is answered with a dialog on the other label spelling, whose button1
        // reloads the role's guild and closes the create panel without the success panel.
        TestData.Reply(NetProtocol.CP_CREATE_GUILD, null, (ushort)RESULT.LOGIC_GUILD_HAVE);
        Assert.True(TestWorld.Click("ButtonNode"));
        TestWorld.RunUntil(() => TestWorld.Label("textLabel") == "Msg_210000149");
        int loads = Sent(NetProtocol.CP_LOAD_ROLEGUILD);
        Assert.True(TestWorld.Click("button1"));
        TestWorld.RunUntil(() => Sent(NetProtocol.CP_LOAD_ROLEGUILD) > loads);
        Assert.Null(TestWorld.Find("CreateGuildPanel(Clone)"));
        Assert.Null(TestWorld.Find("GuildCreateSuccessPanel(Clone)"));
    }

    [Fact]
    public void TheHallShowsTheGuildsLevelAndExpAndEachTabListsItsRows()
    {
        GuildHallPanelLogic hall = OpenHall();
        // Level "2", exp "750/3000" and a bar of 750 / 3000 = 0.25.
        Assert.Equal(("2", "750/3000", 0.25f), (hall.LevelNode.text, hall.LevelProgressLabel.text, hall.LevelProgress.sliderValue));
        Assert.Equal(new[] { "Aster", "Bram", "Cora" }, Names<GuildMemberItemLogic>(m => m.NameLabel));
        Assert.Equal(new[] { "120", "80", "0" }, Names<GuildMemberItemLogic>(m => m.ContributionLabel));
        // The member list is requested for the player's guild, 31004.
        Assert.Equal(31004, AllSent<GuildMemberList_Request>(NetProtocol.CP_LOAD_GUILDMEMBER).Last().guildidx);

        Assert.True(TestWorld.Click("LogCheckBox"));
        // Six log rows are shown although ten entries are loaded; the member-only right panel is
        // hidden on this tab.
        TestWorld.RunUntil(() => Names<GuildLogItemLogic>(l => l.TimeLabel).Count == 6);
        Assert.False(hall.MemberRightNode.activeSelf);
        // Log type 1 is shown through the key "Guild_Log_1".
        Assert.Equal("Guild_Log_1", Names<GuildLogItemLogic>(l => l.EventLabel)[0]);

        Assert.True(TestWorld.Click("CheckCheckBox"));
        TestWorld.RunUntil(() => Names<GuildApplyItemAreaLogic>(a => a.NameLabel).Count == 2);
        // Applications keep the order of the reply; the no-application label stays hidden while
        // any are listed.
        Assert.Equal(new[] { "18", "11" }, Names<GuildApplyItemAreaLogic>(a => a.LevelLabel));
        Assert.False(hall.CheckShowLabel.activeSelf);

        Assert.True(TestWorld.Click("RankCheckBox"));
        TestWorld.RunUntil(() => Names<GuildItemAreaLogic>(g => g.transform.Find("GuildNameText").GetComponent<UILabel>()).Count == 6);
        // The first ranking row shows 10 members against 20 and chairman Chief1.
        Assert.Equal("10/20", TestWorld.Label("ManCountText"));
        Assert.Equal("Chief1", TestWorld.Label("ChairmanText"));
    }

    [Fact]
    public void DraggingToTheEndOfTheLogOrTheRankingLoadsTheNextPageFromWhereTheRowsEnd()
    {
        OpenHall();
        int logs = Sent(NetProtocol.CP_LOAD_GUILDLOG), ranks = Sent(NetProtocol.CP_LOAD_GUILDLIST);
        Assert.True(TestWorld.Click("LogCheckBox"));
        // Opening the log loads its first page of 10.
        TestWorld.RunUntil(() => Data.totalLogInfo.Count == 10);
        Drag(5);
        // Five presses reach the end of the rows and load the second page, starting at 10.
        TestWorld.RunUntil(() => Data.totalLogInfo.Count == 20);
        Drag(11);
        // The third page starts at 20 and brings only the last 5 entries.
        TestWorld.RunUntil(() => Data.totalLogInfo.Count == 25);
        Drag(6);
        // Dragging past the 25th entry still sends a fourth request, starting at 25, which adds
        // nothing.
        TestWorld.RunUntil(() => Sent(NetProtocol.CP_LOAD_GUILDLOG) == logs + 4);
        // Extra frames let any further request show up before the starts are checked.
        TestWorld.Frames(5);
        Assert.Equal(new[] { 0, 10, 20, 25 }, AllSent<GuildLog_Request>(NetProtocol.CP_LOAD_GUILDLOG).Skip(logs).Select(r => r.start));
        // The pages are joined in order with no entry repeated or lost.
        Assert.Equal(Enumerable.Range(1, 25).Select(i => "M" + i), Data.totalLogInfo.Select(l => l.rolename));
        // The six rows shown at the end hold entries 20 to 25, their times drawn from each entry's
        // time field.
        Assert.Equal(new[] { 20, 21, 22, 23, 24, 25 }.Select(i => UnityUtility.GetSerTimeToLocalTimeStringNotSeconds(1767225600 + i * 60)), Names<GuildLogItemLogic>(l => l.TimeLabel));

        Assert.True(TestWorld.Click("RankCheckBox"));
        TestWorld.RunUntil(() => Data.totalGuildInfo.Count == 10);
        Drag(5);
        TestWorld.RunUntil(() => Data.totalGuildInfo.Count == 20);
        Drag(15);
        TestWorld.RunUntil(() => Data.totalGuildInfo.Count == 25);
        Drag(20);
        // Only the first three ranking requests are checked: 0, 10 and 20.
        Assert.Equal(new[] { 0, 10, 20 }, AllSent<GuildList_Request>(NetProtocol.CP_LOAD_GUILDLIST).Skip(ranks).Select(r => r.start).Take(3));
        Assert.Equal(Enumerable.Range(1, 25), Data.totalGuildInfo.Select(g => g.guildrank));
        // The last six rows shown hold ranks 20 to 25.
        Assert.Equal(Enumerable.Range(20, 6).Select(r => r.ToString()), Names<GuildItemAreaLogic>(g => g.transform.Find("RankText").GetComponent<UILabel>()));
    }

    [Fact]
    public void ApprovingOrRefusingAnApplicationRemovesItWithItsToastAndRefusingAllSendsEveryOne()
    {
        GuildHallPanelLogic hall = OpenHall();
        Assert.True(TestWorld.Click("CheckCheckBox"));
        TestWorld.RunUntil(() => Names<GuildApplyItemAreaLogic>(a => a.NameLabel).Count == 2);
        int loads = Sent(NetProtocol.CP_LOAD_ROLEGUILD);
        // Agree on the first row approves Dell (uid 20004) alone; his row goes, leaving Eda, and a
        // toast is shown.
        Assert.True(TestWorld.Click("AgreeBtn"));
        TestWorld.RunUntil(() => Names<GuildApplyItemAreaLogic>(a => a.NameLabel).SequenceEqual(new[] { "Eda" }));
        Assert.Equal("Msg_210100141", Alert());
        GuildReview_Request agreed = AllSent<GuildReview_Request>(NetProtocol.CP_GUILD_REVIEW).Last();
        Assert.Equal((int)EGuildApplyOperateType.Agree, agreed.deal);
        Assert.Equal(new[] { 20004 }, agreed.uids);
        // An approval also reloads the role's guild.
        TestWorld.RunUntil(() => Sent(NetProtocol.CP_LOAD_ROLEGUILD) > loads);

        // Refuse-all sends only the applications still listed, here Eda's 20005, and the empty
        // list then shows the no-application label.
        Assert.True(TestWorld.Click("IgnoreAllApplyBtn"));
        TestWorld.RunUntil(() => hall.CheckShowLabel.activeSelf);
        Assert.Contains("textlabel: Msg_210100142", TestWorld.Labels());
        GuildReview_Request refused = AllSent<GuildReview_Request>(NetProtocol.CP_GUILD_REVIEW).Last();
        Assert.Equal((int)EGuildApplyOperateType.Refuse, refused.deal);
        Assert.Equal(new[] { 20005 }, refused.uids);
    }

    [Fact]
    public void AFailedReviewKeepsTheApplicationsAndOnlyOfficersSeeTheApprovalButtons()
    {
        OpenHall();
        Assert.True(TestWorld.Click("CheckCheckBox"));
        TestWorld.RunUntil(() => Names<GuildApplyItemAreaLogic>(a => a.NameLabel).Count == 2);
        // The review is answered with a failing result code.
        TestData.Reply(NetProtocol.CP_GUILD_REVIEW, null, 9);
        int loads = Sent(NetProtocol.CP_LOAD_ROLEGUILD);
        AwaitReply(NetProtocol.CP_GUILD_REVIEW, () => Assert.True(TestWorld.Click("RefuseBtn")));
        // Even the failed review reloads the role's guild, but both applications stay and no toast
        // is shown.
        TestWorld.RunUntil(() => Sent(NetProtocol.CP_LOAD_ROLEGUILD) > loads);
        Assert.Equal(new[] { "Dell", "Eda" }, Names<GuildApplyItemAreaLogic>(a => a.NameLabel));
        Assert.Null(Alert());

        // OpenHall enters the game again, here as vice chairman, who gets the same buttons as the
        // chairman on the application tab.
        OpenHall(EGuildPowerType.ViceChairman);
        Assert.True(TestWorld.Click("CheckCheckBox"));
        Assert.NotNull(TestWorld.Find("IgnoreAllApplyBtn"));
        Assert.NotNull(TestWorld.Find("PostOfferBtn"));
        // An ordinary member gets neither the refuse-all nor the post-offer button.
        OpenHall(EGuildPowerType.Normal);
        Assert.True(TestWorld.Click("CheckCheckBox"));
        Assert.Null(TestWorld.Find("IgnoreAllApplyBtn"));
        Assert.Null(TestWorld.Find("PostOfferBtn"));
    }

    [Fact]
    public void TheHallOpensItsSidePanelsShowsItsRedPointsAndClosesWhenThePlayerLeavesTheGuild()
    {
        GuildHallPanelLogic hall = OpenHall();
        // The reward button's effect is on and the application tab's red point off as the hall
        // opens.
        Assert.True(hall.RewardBtnEffect.activeSelf);
        Assert.False(hall.CheckCheckBoxRedPoint.activeSelf);
        // A pushed new-application notice with an empty body turns the red point on; opening the
        // tab turns it off.
        TestData.Server.Push((ushort)NetProtocol.CP_NOTIFY_NEW_GUILD_APPLY, new byte[0]);
        TestWorld.RunUntil(() => hall.CheckCheckBoxRedPoint.activeSelf);
        Assert.True(TestWorld.Click("CheckCheckBox"));
        Assert.False(hall.CheckCheckBoxRedPoint.activeSelf);

        // The side panels are modal: each is closed before the next button is clicked.
        foreach (var side in new[] { ("PostOfferBtn", UiPrefabName.GuildPostOfferPanel), ("RuleBtn", UiPrefabName.GuildRulePanel), ("RewardBtn", UiPrefabName.GuildContributionRewardPanel) })
        {
            Assert.True(TestWorld.Click(side.Item1));
            // cachePrefab holds the panel opened by that button; it must be active in the
            // hierarchy, and is closed again through UiFactory.
            Assert.True(UiFactory.Ins.cachePrefab[side.Item2].activeInHierarchy);
            UiFactory.Ins.UnshowUI(UiFactory.Ins.cachePrefab[side.Item2]);
            TestWorld.Frames(1);
        }

        // A failing exit reply keeps the hall open.
        TestData.Reply(NetProtocol.CP_EXIT_GUILD, null, 9);
        AwaitReply(NetProtocol.CP_EXIT_GUILD, () => Assert.True(TestWorld.Click("ExitGuildBtn")));
        TestWorld.Frames(1);
        Assert.NotNull(TestWorld.Find("GuildHallPanel(Clone)"));
        TestData.Reply(NetProtocol.CP_EXIT_GUILD, null);
        Assert.True(TestWorld.Click("ExitGuildBtn"));
        // A successful exit closes the hall, clears the guild's details and sets the guild id back
        // to 0.
        TestWorld.RunUntil(() => TestWorld.Find("GuildHallPanel(Clone)") == null);
        Assert.Null(Data.getMyGuildDetailInfo());
        Assert.Equal(0, Data.guildId);
    }

    [Fact]
    public void ARowsApplyAndCancelButtonsToggleOnTheReplies()
    {
        OpenHall();
        Assert.True(TestWorld.Click("RankCheckBox"));
        TestWorld.RunUntil(() => TestWorld.Find("ApplyBtn") != null);
        // One more frame so the ranking rows have their buttons set before the first row is taken.
        TestWorld.Frames(1);
        GuildItemAreaLogic first = PlayerLoop.Roots().SelectMany(r => r.GetComponentsInChildren<GuildItemAreaLogic>()).First();
        // The first ApplyBtn found is the first row's, guild 31001, rank 1.
        Assert.True(TestWorld.Click("ApplyBtn"));
        TestWorld.RunUntil(() => first.CancelApplyBtn.activeSelf);
        Assert.False(first.ApplyBtn.activeSelf);
        Assert.Equal(31001, AllSent<GuildApply_Request>(NetProtocol.CP_GUILD_APPLY).Last().guildidx);
        // Once the apply reply is back, the row swaps Apply for Cancel and the guild data records
        // the application.
        Assert.True(Data.ifHasApplyGuild(31001));

        // A failing cancel reply leaves the Cancel button shown.
        TestData.Reply(NetProtocol.CP_GUILD_CANCEL_APPLY, null, 9);
        AwaitReply(NetProtocol.CP_GUILD_CANCEL_APPLY, () => Assert.True(TestWorld.Click("CancelApplyBtn")));
        Assert.True(first.CancelApplyBtn.activeSelf);
        // A successful cancel brings Apply back and sends the cancel for the same guild, 31001.
        TestData.Reply(NetProtocol.CP_GUILD_CANCEL_APPLY, null);
        Assert.True(TestWorld.Click("CancelApplyBtn"));
        TestWorld.RunUntil(() => first.ApplyBtn.activeSelf);
        Assert.False(first.CancelApplyBtn.activeSelf);
        Assert.Equal(31001, AllSent<CancelGuildApply_Request>(NetProtocol.CP_GUILD_CANCEL_APPLY).Last().guildidx);
    }
}
