/*
 * Tests for the friend-invite panel and the mail panel. Each test enters the game through
 * TestWorld with a scripted server from TestData, opens a panel with UiFactory, then clicks UI
 * objects and reads labels, data-center lists and the requests the fake server recorded. The
 * helpers build the protobuf replies (invited players, mails, logs), queue them for the request
 * the panel makes, and run frames until the data has arrived. A request count is taken before an
 * action, so a later count or the last request of a code shows what that action sent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cmd;
using Net;
using UnityEngine;
using Xunit;

public class InviteMailTests
{
    /// <summary>
    /// Level goes into mclv, server into service_id and charged into charge_num; the reward test
    /// sets charged so its milestone progress can be checked (200 + 350 gives the 550/500 row).
    /// </summary>
    private static MyInvitePlayer Player(int uid, string name, int level, int server, int avatar = 0, int charged = 0)
    {
        return new MyInvitePlayer { uid = uid, name = name, mclv = level, service_id = server, avatar = avatar, charge_num = charged };
    }

    /// <summary>
    /// Players are added in the order given; with no arguments the list is empty, which the
    /// code-entry test uses to show the no-invitee notice.
    /// </summary>
    private static RoleInviteInfo Invited(params MyInvitePlayer[] players)
    {
        RoleInviteInfo info = new RoleInviteInfo();
        info.my_invite_list.AddRange(players);
        return info;
    }

    /// <summary>Enters the game (role 10001 on server 1, "Dusk") and opens the invite panel, which asks for the invite info.</summary>
    private static FriendInvitePanelLogic OpenInvites(RoleInviteInfo info, ushort error = 0)
    {
        // The error code travels in the reply to CP_LOAD_INVITE_INFO, so a non-zero value makes
        // the panel's load fail instead of delivering info.
        TestWorld.EnterGame(replies: () => TestData.Reply(NetProtocol.CP_LOAD_INVITE_INFO, info, error));
        FriendInvitePanelLogic panel = UiFactory.Ins.ShowUI(UiPrefabName.FriendInvitePanel, true, false).GetComponent<FriendInvitePanelLogic>();
        // Nothing here waits for the invite data, so this overload also serves failing replies,
        // where the friend data may never receive an invite info.
        TestWorld.Frames(2);
        return panel;
    }

    /// <summary>
    /// A one-argument call binds here rather than to the overload with an optional error, because
    /// C# prefers the candidate that needs no default filled in; the explicit 0 on the next line is
    /// needed to reach the other overload.
    /// </summary>
    private static FriendInvitePanelLogic OpenInvites(RoleInviteInfo info)
    {
        FriendInvitePanelLogic panel = OpenInvites(info, 0);
        // Waits until the friend data holds the invite info, then runs one more frame so the panel
        // can redraw from it before a test reads its rows.
        TestWorld.RunUntil(() => Singleton<DataCenter>.Ins.m_FriendData.m_myInviteInfo != null);
        TestWorld.Frames(1);
        return panel;
    }

    /// <summary>
    /// The items arrive as (template id, count) pairs, so the call on the first mail of the mail
    /// test makes four items: 100001 x 500, 100003 x 20, 100002 x 5, 100001 x 7. An odd number of
    /// values makes items[i + 1] throw.
    /// </summary>
    private static Email_Response Mail(string idx, string title, int time, params int[] items)
    {
        Email_Response mail = new Email_Response { emailidx = idx, title = title, sname = "Admin", text = title + " text", timestamp = time };
        for (int i = 0; i < items.Length; i += 2)
            mail.list.Add(new EmailItem_Response { templateidx = items[i], itemnum = items[i + 1] });
        return mail;
    }

    /// <summary>Enters the game with the mails and logs that its mail request brings, and opens the mail panel.</summary>
    private static MailUiLogic OpenMail(EmailList_Response mails)
    {
        // The count is taken before entering so the wait below needs a new CP_LOAD_EMAIL request,
        // not one from an earlier test.
        int asked = Sent(NetProtocol.CP_LOAD_EMAIL);
        TestWorld.EnterGame(replies: () => TestData.Reply(NetProtocol.CP_LOAD_EMAIL, mails));
        DataCenter data = Singleton<DataCenter>.Ins;
        // The panel opens only once a new mail request has gone out and the data center's mail and
        // log lists hold the reply's ids in the same order, so it builds its rows from loaded
        // data.
        TestWorld.RunUntil(() => Sent(NetProtocol.CP_LOAD_EMAIL) > asked
            && data.mEmailItemList.Select(m => m.emailidx).SequenceEqual(mails.list.Select(m => m.emailidx))
            && data.mLogItemList.Select(l => l.uid).SequenceEqual(mails.loglist.Select(l => l.uid)));
        MailUiLogic panel = UiFactory.Ins.ShowUI(UiPrefabName.MailPanel, true, false).GetComponent<MailUiLogic>();
        TestWorld.Frames(2);
        return panel;
    }

    private static List<MailEmailItem> MailRows(MailUiLogic panel)
    {
        // Rows whose MailInfor is unset are dropped, so the count reflects mails actually shown.
        return panel.LogItemLayer.GetComponentsInChildren<MailEmailItem>().Where(r => r.MailInfor != null).ToList();
    }

    private static int Sent(NetProtocol code) { return TestData.Server.Requests.Count(r => r.Key == (ushort)code); }

    /// <summary>
    /// Decodes the newest recorded request with that code; Last throws if none was sent, which is
    /// why callers check Sent first.
    /// </summary>
    private static T LastSent<T>(NetProtocol code) { return ProtoBuf.SerializerFunc.Deserialize<T>(TestData.Server.Requests.Last(r => r.Key == (ushort)code).Value); }

    private static void Click(GameObject go)
    {
        // The assertion fails the test if UICamera.Click reports the click did not land; the frame
        // after it lets the click's handlers run.
        Assert.True(UICamera.Click(go));
        TestWorld.Frames(1);
    }

    private static string Progress(FriendInviteRewardItemLogic row)
    {
        // Joins the row title with the ProgressLabel text under the progress object, giving
        // strings such as "Friend_Invite_Reward_003 550/500".
        return row.TitleLabel.text + " " + row.GetRewardProgress.transform.Find("ProgressLabel").GetComponent<UILabel>().text;
    }

    [Fact]
    public void TheInvitedTabListsTheInvitedPlayersAndOpensTheRoleOfOneOnThisServer()
    {
        // The first invitee is on server 1 and shows that server's name; the second is on server 2
        // and shows the raw id "2". The second also has an avatar, and its head quality sprite
        // differs from the first's.
        FriendInvitePanelLogic panel = OpenInvites(Invited(Player(20011, "Hale", 32, 1), Player(20012, "Ines", 12, 2, avatar: 100100002)));
        HasInviteFriendItemLogic[] rows = panel.HasInvitedDragPanelEx.GetComponentsInChildren<HasInviteFriendItemLogic>();
        Assert.Equal(new[] { "Hale Lv:32 Dusk", "Ines Lv:12 2" }, rows.Select(r => r.Name.text + " " + r.Level.text + " " + r.Server.text));
        Assert.Equal(new[] { "slot_1_1", "slot_3_1" }, rows.Select(r => r.HeadQualitySprite.spriteName));
        Assert.False(panel.NoticeHasInviteLabel.gameObject.activeSelf);

        // Clicking the invitee on the other server opens no role panel; clicking the one on server
        // 1 does, and it shows that player's name and level.
        Click(rows[1].gameObject);
        Assert.False(UiFactory.Ins.cachePrefab.ContainsKey(UiPrefabName.ShowChatRoleInfoPanel));
        Click(rows[0].gameObject);
        ShowChatRoleInfoPanel role = UiFactory.Ins.cachePrefab[UiPrefabName.ShowChatRoleInfoPanel].GetComponent<ShowChatRoleInfoPanel>();
        Assert.Equal(("Hale", "Lv:32"), (role.NameLabel.text, role.LevelLabel.text));
    }

    [Fact]
    public void TheRewardTabShowsEachMilestonesProgressAndAClaimRemovesItsRow()
    {
        FriendInvitePanelLogic panel = OpenInvites(Invited(Player(20011, "Hale", 32, 1, charged: 200), Player(20012, "Ines", 12, 2, charged: 350)));
        Assert.True(TestWorld.Click("InviteRewardCheckBox"));
        Assert.False(panel.HasInvitedNode.activeSelf);
        FriendInviteRewardItemLogic[] rows = panel.InviteRewardDragPanelEx.GetComponentsInChildren<FriendInviteRewardItemLogic>();
        // The expected order puts the two met milestones ahead of the unmet 1/2 one, and only the
        // met ones have an enabled claim button.
        Assert.Equal(new[] { "Friend_Invite_Reward_001 2/1", "Friend_Invite_Reward_003 550/500", "Friend_Invite_Reward_002 1/2" }, rows.Select(Progress));
        Assert.Equal(new[] { true, true, false }, rows.Select(r => r.GetRewardBtn.isEnabled));
        Assert.Equal(new[] { 500, 10 }, rows[0].GridLayer.GetComponentsInChildren<itemLogic>().Select(i => int.Parse(i.NumLabel.text)));

        // Claiming the first row sends CP_GET_INVITE_REWARD with its tid; after the reply the row
        // leaves the list and the tid is added to recved_invite_reward.
        Click(rows[0].GetRewardBtn.gameObject);
        TestWorld.RunUntil(() => panel.InviteRewardDragPanelEx.GetComponentsInChildren<FriendInviteRewardItemLogic>().Length == 2);
        Assert.Equal(360000001, LastSent<GetInviteReward>(NetProtocol.CP_GET_INVITE_REWARD).tid);
        Assert.Equal(new[] { "Friend_Invite_Reward_003 550/500", "Friend_Invite_Reward_002 1/2" }, panel.InviteRewardDragPanelEx.GetComponentsInChildren<FriendInviteRewardItemLogic>().Select(Progress));
        Assert.Contains(360000001, Singleton<DataCenter>.Ins.m_FriendData.m_myInviteInfo.recved_invite_reward);
    }

    [Fact]
    public void BeforeTheInviteInfoTheRewardAndCodeTabsStillShow()
    {
        // Starts as null because it is assigned inside the lambda below and read after it.
        FriendInvitePanelLogic panel = null;
        // TestData.Errors runs the action and returns the errors logged during it.
        List<string> errors = TestData.Errors(() =>
        {
            // Calls the two-argument overload, so there is no wait for invite data that a failing
            // reply never delivers.
            panel = OpenInvites(null, 5);
            TestWorld.Click("InviteRewardCheckBox");
            // Even without invite info, the reward tab still builds all three milestone rows.
            Assert.Equal(3, panel.InviteRewardDragPanelEx.GetComponentsInChildren<FriendInviteRewardItemLogic>().Length);
            TestWorld.Click("InputInvitationCodeCheckBox");
        });
        // Assert.All also passes on an empty list, so this requires only that every logged error
        // is this message, not that one was logged.
        Assert.All(errors, e => Assert.Equal("Loading the invite info failed, error 5", e));
        Assert.True(panel.InputInvitationCodeNode.activeSelf);
    }

    [Fact]
    public void AnotherPlayersCodeIsSentAndShownButOnesOwnIsRefused()
    {
        FriendInvitePanelLogic panel = OpenInvites(Invited());
        Assert.True(panel.NoticeHasInviteLabel.gameObject.activeSelf);
        Assert.True(TestWorld.Click("InputInvitationCodeCheckBox"));
        int sent = Sent(NetProtocol.CP_ACTIVE_INVITATION_CODE);
        // Builds the player's own code by XOR-ing role id 10001 with the constant and writing the
        // result in uppercase hex. The panel refuses it with Msg_OwnCode, and five frames later
        // still no CP_ACTIVE_INVITATION_CODE request has been sent.
        panel.InputInvitationCodeNodeInput.text = string.Format("{0:X}", 10001 ^ 0x20150728);
        Assert.True(TestWorld.Click("ConfirmBtn"));
        Assert.Equal("Msg_OwnCode", TestWorld.Label("textlabel"));
        TestWorld.Frames(5);
        Assert.Equal(sent, Sent(NetProtocol.CP_ACTIVE_INVITATION_CODE));

        // A different code is sent unchanged. After the reply, the entered-code label shows
        // Friend_Invite_015 and the input node hides.
        panel.InputInvitationCodeNodeInput.text = "2015A7B0";
        Assert.True(TestWorld.Click("ConfirmBtn"));
        TestWorld.RunUntil(() => panel.HasInputInvitationLabel.gameObject.activeSelf);
        Assert.Equal("2015A7B0", LastSent<ActiveInvitationCode_Request>(NetProtocol.CP_ACTIVE_INVITATION_CODE).code);
        Assert.Equal("Friend_Invite_015", panel.HasInputInvitationLabel.text);
        Assert.False(panel.InputInvitationCodeNode.activeSelf);
    }

    [Fact]
    public void TheMailPanelShowsTheMailsTheFirstsTextAndAwardsAndAClaimRemovesTheMail()
    {
        EmailList_Response mails = new EmailList_Response();
        mails.list.Add(Mail("m1", "Welcome", 1700000000, 100001, 500, 100003, 20, 100002, 5, 100001, 7));
        mails.list.Add(Mail("m2", "Notice", 1700086400));
        MailUiLogic panel = OpenMail(mails);
        // A DateTime built without a kind is treated as UTC by ToLocalTime, so this turns the Unix
        // seconds into the local month-day text the row's date label shows.
        Func<int, string> date = t => new DateTime(1970, 1, 1).AddSeconds(t).ToLocalTime().ToString("MM-dd");
        Assert.Equal(new[] { "Welcome " + date(1700000000), "Notice " + date(1700086400) }, MailRows(panel).Select(r => r.titleLabel.text + " " + r.dateLabel.text));
        // The first mail is selected on open, so its title, sender and text fill the content area.
        Assert.Equal(("Welcome", "Admin", "Welcome text"), (panel.mailContentTitle.text, panel.mailContentSender.text, panel.mailContent.text));
        // Four item pairs were sent but three slots are expected; the second 100001 pair, with
        // count 7, does not appear as its own slot.
        Assert.Equal(new[] { "500", "20", "5" }, panel.AwardItemLayer.GetComponentsInChildren<AwardItemSlot>().Select(a => a.NumLabel.text));
        Assert.False(panel.NoMailLabel.enabled);

        Assert.True(TestWorld.Click("AwardBtn"));
        // The && stops at Sent(...) > 0, so LastSent is not reached before any CP_EMAIL_ITEMS
        // request exists.
        TestWorld.RunUntil(() => Sent(NetProtocol.CP_EMAIL_ITEMS) > 0 && MailRows(panel).Count == 1);
        Assert.Equal("m1", LastSent<EmailIdx_Request>(NetProtocol.CP_EMAIL_ITEMS).emailidx);
        // The claimed mail leaves the data center's list, and the selection moves to the remaining
        // mail.
        Assert.Equal("m2", Singleton<DataCenter>.Ins.mEmailItemList.Single().emailidx);
        Assert.Equal("Notice", panel.mailContentTitle.text);
        TestWorld.Frames(3);
        // The remaining mail has no items, so after a few frames the award layer holds no slots.
        Assert.Empty(panel.AwardItemLayer.GetComponentsInChildren<AwardItemSlot>());

        // Claiming the last mail leaves the mailbox empty: the no-mail label shows and the info
        // area hides.
        Assert.True(TestWorld.Click("AwardBtn"));
        TestWorld.RunUntil(() => MailRows(panel).Count == 0);
        Assert.True(panel.NoMailLabel.enabled);
        Assert.False(panel.InfoArea.activeSelf);
    }

    [Fact]
    public void AnEmptyMailboxShowsTheNoMailLabelAndAPushedMailJoinsIt()
    {
        MailUiLogic panel = OpenMail(new EmailList_Response());
        Assert.True(panel.NoMailLabel.enabled);
        // noMailLabel is a separate member from NoMailLabel; its text holds the key prefabs_64_05.
        Assert.Equal("prefabs_64_05", panel.noMailLabel.text);

        // The push carries a single serialized mail, not a list, under TP_NOTIFY_EMAIL_BC.
        TestData.Server.Push((ushort)NetProtocol.TP_NOTIFY_EMAIL_BC, ProtoBuf.SerializerFunc.Serialize(Mail("m3", "Gift", 1700172800, 100002, 10)));
        TestWorld.RunUntil(() => MailRows(panel).Count == 1);
        Assert.Equal("Gift", MailRows(panel)[0].titleLabel.text);
        Assert.False(panel.NoMailLabel.enabled);
        Assert.Equal("m3", Singleton<DataCenter>.Ins.mEmailItemList.Single().emailidx);
        // The mail shows, selected, and can be claimed.
        Assert.True(panel.InfoArea.activeSelf);
        Assert.Equal("Gift", panel.mailContentTitle.text);
        Assert.True(TestWorld.Click("AwardBtn"));
        // Sent(...) > 0 is checked first so LastSent is not called before any claim request
        // exists.
        TestWorld.RunUntil(() => Sent(NetProtocol.CP_EMAIL_ITEMS) > 0 && LastSent<EmailIdx_Request>(NetProtocol.CP_EMAIL_ITEMS).emailidx == "m3");
    }

    [Fact]
    public void AFriendLogsRowAsksItsPlayerToBeAFriend()
    {
        EmailList_Response mails = new EmailList_Response();
        // Two logs with different templates; only the first, template 370000001, is expected to
        // get a row.
        mails.loglist.Add(new Log_Response { templateidx = 370000001, uid = 20013, name = "Jory" });
        mails.loglist.Add(new Log_Response { templateidx = 370000099, uid = 20014, name = "Kit" });
        MailUiLogic panel = OpenMail(mails);
        MailLogItem[] logs = panel.LogItemLayer.GetComponentsInChildren<MailLogItem>();
        Assert.Equal(new[] { "Jory" }, logs.Select(l => l.nameLaber.text));

        int adds = Sent(NetProtocol.CP_ADD_FRIEND);
        // The row's add-friend button sends CP_ADD_FRIEND carrying that log's uid, 20013.
        Click(logs[0].addFriendBtn);
        TestWorld.RunUntil(() => Sent(NetProtocol.CP_ADD_FRIEND) > adds);
        Assert.Equal(20013, LastSent<ChatProtocol.RoleUid_Request>(NetProtocol.CP_ADD_FRIEND).uid);
    }
}
