/*
 * Tests of world banners. Banners arrive by push or by a direct call into WorldBroadcastMG, which
 * queues them by priority, drops them by end time and scrolls them on a label. Watch samples the
 * label frame by frame to record the sequence of texts shown.
 */
using System.Collections.Generic;
using System.Linq;
using ClientProtocol;
using ProtoBuf;
using Xunit;

public class BannerTests
{
    private static BannerInfo Banner(string msg, int priority, int repeat, int endTime = 0)
    {
        return new BannerInfo { msg = msg, priority = priority, repeat = repeat, interval = 2, end_time = endTime };
    }

    /// <summary>The banner texts shown, in order, while the frames run.</summary>
    private static List<string> Watch(int frames)
    {
        // A null marks a frame with no label, so the same banner shown twice in a row is counted
        // twice: A, gone, A gives A, null, A, which becomes A, A once the nulls are removed.
        List<string> shown = new List<string>();
        for (int i = 0; i < frames; i++)
        {
            TestWorld.Frames(1);
            UnityEngine.GameObject label = TestWorld.Find("WorldMSGLabel(Clone)");
            string text = label == null ? null : string.Concat(label.GetComponentsInChildren<UILabel>().Select(l => NGUITools.StripSymbols(l.text)));
            if (text != null && (shown.Count == 0 || shown[shown.Count - 1] != text))
                shown.Add(text);
            if (label == null && shown.Count > 0 && shown[shown.Count - 1] != null)
                shown.Add(null);
        }
        return shown.Where(s => s != null).ToList();
    }

    [Fact]
    public void PushedBannersScrollOneAtATimeInPriorityOrder()
    {
        TestWorld.Boot();
        // The heartbeat reply sets the server time before the banner end time, so neither banner
        // has expired.
        TestData.Reply(Net.NetProtocol.CP_HEART_BEAT, new HeartBeat_Response { time = 1800000000 });
        int logins = TestData.Server.Requests.Count(r => r.Key == (ushort)Net.NetProtocol.CP_LOGIN_VISITOR);
        TestWorld.Click("EnterGameBtn");
        TestWorld.RunUntil(() => TestData.Server.Requests.Count(r => r.Key == (ushort)Net.NetProtocol.CP_LOGIN_VISITOR) > logins);
        BannerList list = new BannerList();
        list.list.Add(Banner("Welcome <a name=\"name\" href=\"42\">Aster</a>", 2, 1, 1900000000));
        list.list.Add(Banner("<font color=\"#FFCC00\">Double</font> drop", 1, 1, 1900000000));
        TestData.Server.Push((ushort)Net.NetProtocol.CP_NOTIFY_NEW_BANNER, SerializerFunc.Serialize(list));
        TestWorld.RunUntil(() => WorldBroadcastMG.Instance().m_MsgList.Count == 2);

        // Priority 1 scrolls before priority 2 with markup stripped, and with repeat 1 each
        // appears twice. The system chat keeps the raw markup in arrival order.
        Assert.Equal(new[] { "Double drop", "Welcome Aster", "Double drop", "Welcome Aster" }, Watch(1200));
        Assert.Empty(WorldBroadcastMG.Instance().m_MsgList);
        Assert.Equal(new[] { "<font color=\"#FFCC00\">Double</font> drop", "Welcome <a name=\"name\" href=\"42\">Aster</a>" },
            Singleton<DataCenter>.Ins.m_ChatMsgData.m_SystemMsgRecords);
    }

    [Fact]
    public void BannerPastItsEndTimeIsDroppedOnceTheClockIsKnown()
    {
        TestWorld.Boot();
        WorldBroadcastMG broadcast = WorldBroadcastMG.Instance();
        broadcast.setBroadcastMsg(new List<BannerInfo> { Banner("Old", 1, 0, 1000), Banner("New", 2, 0, 5000) });
        TestWorld.Frames(2);
        Assert.Equal(2, broadcast.m_MsgList.Count);
        // Both banners stay until the server time is known. At 2000, the banner ending at 1000 is
        // dropped.
        TimeMG.Instance().setServerTime(2000);
        TestWorld.Frames(2);
        Assert.Equal(new[] { "New" }, broadcast.m_MsgList.Select(m => m.msgInfo.msg));
    }

    [Fact]
    public void BannerErrorOrEmptyMessageQueuesNothing()
    {
        TestWorld.Boot();
        // A message with error code 5 is ignored even with a valid body, and so is a code 0
        // message with no body.
        new CP_NOTIFY_NEW_BANNER_Handler().HandleMsg(5, SerializerFunc.Serialize(new BannerList { list = { Banner("x", 1, 1) } }));
        new CP_NOTIFY_NEW_BANNER_Handler().HandleMsg(0, null);
        Assert.Empty(WorldBroadcastMG.Instance().m_MsgList);
    }

    [Fact]
    public void NameLinkOfABannerOpensTheContactPanel()
    {
        TestWorld.Boot();
        WorldBroadcastMG.Instance().setBroadcastMsg(new List<BannerInfo> { Banner("Hi <a name=\"name\" href=\"42\">Aster</a>", 1, 0) });
        // The click waits until the name link has scrolled to an x position below 100. Clicking it
        // opens the contact panel with the link's href.
        TestWorld.RunUntil(() => TestWorld.Find("name") != null && TestWorld.Find("name").transform.position.x < 100);
        Assert.True(TestWorld.Click("name"));
        Assert.Equal("42", TestWorld.Label("FriendNameLabel"));
    }
}
