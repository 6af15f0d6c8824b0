/*
 * Tests for the login flow: guest login, server choice, saved login values, start-screen and
 * guest-panel buttons, SDK sign-in, logout and quit. ServerList builds a balance reply for uid
 * 10001 from (sid, name, state) tuples. GuestLogin queues the visitor-login and server-login
 * replies, clicks the enter button and waits until the server label is filled. Boot(keepSave:
 * true) stands for the next run, keeping what LoginDataMG saved, so values are set before it and
 * read after it.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Cmd;
using UnityEngine;
using Xunit;

public class LoginTests
{
    private static Balance_Reponse ServerList(params (int sid, string name, int state)[] servers)
    {
        Balance_Reponse balance = new Balance_Reponse { uid = 10001 };
        foreach ((int sid, string name, int state) in servers)
            balance.srvlist.Add(new Balance_Reponse.Server { sid = sid, name = name, state = state });
        return balance;
    }

    /// <summary>
    /// One shared instance with states 0, 1 and 2. The server-choice test assigns its srvlist to
    /// game data by reference, so anything that edits that list would affect later tests.
    /// </summary>
    private static readonly Balance_Reponse ThreeServers = ServerList((1, "Dusk", 0), (2, "Dawn", 1), (3, "Noon", 2));

    private static int Requests(Net.NetProtocol code) { return TestData.Server.Requests.Count(r => r.Key == (ushort)code); }

    private static void GuestLogin()
    {
        TestData.Reply(Net.NetProtocol.CP_LOGIN_VISITOR, ThreeServers);
        TestData.Reply(Net.NetProtocol.CP_LOGIN_SRV, new Role_Reponse { rolename = "Aster", viplevel = 3, mclevel = 12 });
        Assert.True(TestWorld.Click("EnterGameBtn"));
        // A non-empty server label shows the server list has arrived and a server was chosen.
        TestWorld.RunUntil(() => !string.IsNullOrEmpty(TestWorld.Label("SrvName")));
    }

    [Fact]
    public void GuestLoginShowsTheChosenServerAndEntersTheGameOnce()
    {
        TestWorld.Boot();
        int sent = Requests(Net.NetProtocol.CP_LOGIN_SRV);
        GuestLogin();
        // With no saved sid, the chosen server from this list is sid 2, as the server-choice test
        // also shows.
        Assert.Equal("[89E100]Dawn[-]", TestWorld.Label("SrvName"));
        Assert.Equal("Txt_Login_010", TestWorld.Label("Label"));
        Assert.Null(TestWorld.Find("VisitorLoginPanel(Clone)"));

        Assert.True(TestWorld.Click("StartGameBtn"));
        TestWorld.RunUntil(() => Singleton<DataCenter>.Ins.m_PlayerData.PlayerName == "Aster");
        Assert.Equal(3, Singleton<DataCenter>.Ins.m_PlayerData.VIPLevel);
        Assert.Equal(12, Singleton<DataCenter>.Ins.m_PlayerData._CorpsLevel);
        // A second click after entering sends no further CP_LOGIN_SRV, so the count rises by one
        // only.
        TestWorld.Click("StartGameBtn");
        TestWorld.Frames(20);
        Assert.Equal(sent + 1, Requests(Net.NetProtocol.CP_LOGIN_SRV));
        // The entered server's sid is saved as text for the next run.
        Assert.Equal("2", LoginDataMG.getValue("srv_sid"));
    }

    [Fact]
    public void TheNextRunLogsTheGuestInAgainOnTheSavedServer()
    {
        TestWorld.Boot();
        LoginDataMG.setValue("LoginMode", LoginMode.Visitor.ToString());
        LoginDataMG.setValue("srv_sid", "3");
        // The reply is queued before the reboot because the saved visitor mode logs in again
        // without a click.
        TestData.Reply(Net.NetProtocol.CP_LOGIN_VISITOR, ThreeServers);
        TestWorld.Boot(keepSave: true);
        TestWorld.RunUntil(() => !string.IsNullOrEmpty(TestWorld.Label("SrvName")));
        Assert.Equal("[F74301]Noon[-]", TestWorld.Label("SrvName"));
        Assert.Null(TestWorld.Find("VisitorLoginPanel(Clone)"));
    }

    [Fact]
    public void TheServerIsTheSavedOneElseTheFirstGoodOneElseTheFirst()
    {
        TestWorld.Boot();
        GameLoginLogicData data = Singleton<DataCenter>.Ins.mGameLoginLogicData;
        data.srvList = ThreeServers.srvlist;
        // With nothing saved, sid 2 is chosen; a saved 3 is taken; a saved 9 is in neither list,
        // so the list decides: 2 here, and 4, the first entry, for the next list. An empty list
        // gives 0.
        Assert.Equal(2, StartGamePanelLogic.GetCurrentSrvId());
        LoginDataMG.setValue("srv_sid", "3");
        Assert.Equal(3, StartGamePanelLogic.GetCurrentSrvId());
        LoginDataMG.setValue("srv_sid", "9");
        Assert.Equal(2, StartGamePanelLogic.GetCurrentSrvId());
        data.srvList = ServerList((4, "Rain", 0), (5, "Snow", 2)).srvlist;
        Assert.Equal(4, StartGamePanelLogic.GetCurrentSrvId());
        data.srvList = new List<Balance_Reponse.Server>();
        Assert.Equal(0, StartGamePanelLogic.GetCurrentSrvId());
        // An id with no known server comes back as its own number in text.
        Assert.Equal("9", StartGamePanelLogic.GetSerNameBySerID(9));
    }

    [Fact]
    public void AnUnknownServerLeavesTheServerLabelAsItWas()
    {
        TestWorld.Boot();
        GuestLogin();
        // Sid 77 is in no list, so the label keeps its text while logicServName becomes "77".
        Singleton<NotificationMG>.Ins.Broadcast<int>(AllEvent.Refresh_CurrentSrv, 77);
        Assert.Equal("[89E100]Dawn[-]", TestWorld.Label("SrvName"));
        Assert.Equal("77", Singleton<DataCenter>.Ins.mGameLoginLogicData.logicSrvInfo.logicServName);
    }

    [Fact]
    public void TheStartScreensButtonsOpenTheirPanels()
    {
        TestWorld.Boot();
        GuestLogin();
        Assert.True(TestWorld.Click("SrvBtn"));
        Assert.Equal("Dusk", TestWorld.Label("Srv1"));
        // While the server-select panel is open, the settings button click does not land.
        Assert.False(TestWorld.Click("SetBtn"));
        Assert.True(TestWorld.Click("Srv1"));
        // Picking Srv1 closes the select panel and shows that server, in a different color tag, in
        // the label.
        Assert.Equal("[7e7e7e]Dusk[-]", TestWorld.Label("SrvName"));
        Assert.Null(TestWorld.Find("SrvSelectPanel(Clone)"));

        Assert.True(TestWorld.Click("EmailBtn"));
        Assert.StartsWith("mailto:", Application.openedURL);
        Assert.True(TestWorld.Click("SetBtn"));
        Assert.NotNull(TestWorld.Find("SetPanel(Clone)"));
        UiFactory.Ins.UnshowUI(TestWorld.Find("SetPanel(Clone)"));
        TestWorld.Frames(1);
        // The SDK reports are cleared so the "Login" checked below comes from the bind button
        // alone.
        Assets.HJRSDKKitUnityCore.Instance.Reports.Clear();
        Assert.True(TestWorld.Click("BindFacebookBtn"));
        Assert.Same(TestWorld.Find("NewMainLoginPanel(Clone)"), Singleton<GlobalMG>.Ins.m_LoginControl.mainLoginPanel);
        Assert.Contains("Login", Assets.HJRSDKKitUnityCore.Instance.Reports);
    }

    [Fact]
    public void TheGuestPanelsOtherButtonsOpenTheAccountAndBindingPanels()
    {
        TestWorld.Boot();
        // The binding button opens its panel; closing it first lets the change-account button
        // replace the visitor panel with the account panel.
        Assert.True(TestWorld.Click("BindingRegBtn"));
        Assert.NotNull(TestWorld.Find("BindingPanel(Clone)"));
        UiFactory.Ins.UnshowUI(TestWorld.Find("BindingPanel(Clone)"));
        TestWorld.Frames(1);
        Assert.True(TestWorld.Click("ChangeAccountBtn"));
        Assert.NotNull(TestWorld.Find("AccountLoginPanel(Clone)"));
        Assert.Null(TestWorld.Find("VisitorLoginPanel(Clone)"));
    }

    [Fact]
    public void LoginValuesAreKeptEncryptedAcrossRuns()
    {
        TestWorld.Boot();
        LoginDataMG.setValue("srv_sid", "12");
        // addValue on an existing key keeps the old value, so "12" stays; setValue replaces it, so
        // the second setValue leaves "None" and the later addValue of "Game" has no effect.
        LoginDataMG.addValue("srv_sid", "13");
        LoginDataMG.setValue("LoginMode", "Facebook");
        LoginDataMG.setValue("LoginMode", "None");
        LoginDataMG.addValue("LoginMode", "Game");
        TestWorld.Boot(keepSave: true);
        Assert.Equal("12", LoginDataMG.getValue("srv_sid"));
        Assert.Equal("None", LoginDataMG.getValue("LoginMode"));
        // A key never set reads as an empty string.
        Assert.Equal(string.Empty, LoginDataMG.getValue("missing"));
        // The save file lives under persistentDataPath/GameData/user.txt and is read after the
        // reboot.
        string file = File.ReadAllText(Path.Combine(Application.persistentDataPath, "GameData", "user.txt"));
        // A shorter value leaves no old bytes behind the JSON.
        Assert.Equal(MiniJSON.Json.Serialize(MiniJSON.Json.Deserialize(file)), file);
        // The key name appears in the file, but the saved value followed by a quote does not.
        Assert.DoesNotContain("None\"", file);
        Assert.Contains("LoginMode", file);
    }

    [Fact]
    public void ThePlatformIsChosenFromPlatformStrAndStarted()
    {
        TestWorld.Boot();
        Assert.NotNull(GameObject.Find("LibKuaifaSDKInterface").GetComponent<PlatformBaseInterface>());
        // The platform interface is set up at boot with pid "1001" and the update URLs the test
        // setup provides.
        Assert.Equal("1001", Singleton<GlobalMG>.Ins.m_IThirdPlatformLoginMG.GetCurrentPid());
        Assert.Equal("http://127.0.0.1:8080/apk/game.apk", PlatformMG.Ins.GetNewVersionUrl());
        Assert.StartsWith("http://127.0.0.1", PlatformMG.Ins.GetUpdataResourceUrl());
    }

    [Fact]
    public void SignInThroughTheSdkAnswersNotSignedInUnlessATestSignsIn()
    {
        TestWorld.Boot();
        // A saved platform login mode makes the next run skip the visitor panel.
        LoginDataMG.setValue("LoginMode", LoginMode.Facebook.ToString());
        TestWorld.Boot(keepSave: true);
        Assert.Null(TestWorld.Find("VisitorLoginPanel(Clone)"));
        Assets.HJRSDKKitUnityCore sdk = Assets.HJRSDKKitUnityCore.Instance;
        sdk.Reports.Clear();
        Assert.True(TestWorld.Click("LoginPlatformBtn"));
        // With no answer set, 210 frames bring three Login reports and no user id.
        TestWorld.Frames(210);
        Assert.Equal(new[] { "Login", "Login", "Login" }, sdk.Reports);
        Assert.Equal(0, Singleton<DataCenter>.Ins.mGameLoginLogicData.loginInfo.u_id);

        int before = Requests(Net.NetProtocol.CP_PLATFORM_LOGIN);
        // Once LoginAnswer holds a status-1 answer, a CP_PLATFORM_LOGIN request is sent carrying
        // loginOpenId as its openid.
        sdk.LoginAnswer = "{\"status\":1,\"loginUserId\":\"u7\",\"loginOpenId\":\"open7\",\"loginUserName\":\"n7\",\"loginAuthToken\":\"t7\"}";
        TestWorld.RunUntil(() => Requests(Net.NetProtocol.CP_PLATFORM_LOGIN) > before, 200);
        byte[] request = TestData.Server.Requests.Last(r => r.Key == (ushort)Net.NetProtocol.CP_PLATFORM_LOGIN).Value;
        Assert.Equal("open7", ProtoBuf.SerializerFunc.Deserialize<LoginP_Request>(request).openid);
    }

    [Fact]
    public void SdkLogoutStartsOverAtTheStartScreenAndQuitEndsTheRun()
    {
        TestWorld.Boot();
        GuestLogin();
        bool quit = false;
        System.Action onQuit = () => quit = true;
        // The quit handler is removed again after the run so it does not outlive this test.
        Application.quitting += onQuit;
        // Starts PlatformMG's Logout coroutine by name and then quits, with frames between them
        // for each to take effect.
        PlatformMG.Ins.StartCoroutine("Logout");
        TestWorld.Frames(3);
        PlatformMG.Ins.AppliconQuit();
        TestWorld.Frames(3);
        Application.quitting -= onQuit;

        // Logout clears the saved login mode, brings back the visitor panel and empties the server
        // label.
        Assert.Equal(LoginMode.None.ToString(), LoginDataMG.getValue("LoginMode"));
        Assert.NotNull(TestWorld.Find("VisitorLoginPanel(Clone)"));
        Assert.Equal(string.Empty, TestWorld.Label("SrvName"));
        Assert.True(quit);
    }
}
