/*
 * Checks the plain data holders. GameLoginLogicData splits its server list into pages of twenty
 * for the view model. AutoData<int> stores a value and passes later sets to the handlers added to
 * it. The DataCenter singleton fills the player from a role reply and routes the chosen team and
 * the opponent by the current game mode. The DataCenter tests call TestWorld.Clear and then
 * initialize before touching the singleton.
 */
using System.Collections.Generic;
using System.Linq;
using Cmd;
using Xunit;

public class DataTests
{
    /// <summary>
    /// Builds login data with count servers numbered from 1, each named "S" plus its number and in
    /// state 1. Initialize runs before feedSrvInformationToViewModel, the order every test here
    /// keeps.
    /// </summary>
    private static GameLoginLogicData WithServers(int count)
    {
        GameLoginLogicData data = new GameLoginLogicData();
        for (int i = 1; i <= count; i++)
            data.srvList.Add(new Balance_Reponse.Server { sid = i, name = "S" + i, state = 1 });
        data.Initialize();
        data.feedSrvInformationToViewModel();
        return data;
    }

    [Fact]
    public void ServersAreGroupedInPagesOfTwenty()
    {
        GameLoginLogicData data = WithServers(45);
        // 45 servers give pages of 20, 20 and 5. The first entry on the third page is server 41 at
        // position 0, so positions restart on each page.
        Assert.Equal(new[] { 20, 20, 5 }, data.AllSrvUiUtems.Select(p => p.SrvUiUtemList.Count));
        Assert.Equal((41, 0, "S41"), (data.AllSrvUiUtems[2].SrvUiUtemList[0].sid, data.AllSrvUiUtems[2].SrvUiUtemList[0].position, data.AllSrvUiUtems[2].SrvUiUtemList[0].Name));
        // Exactly 40 servers still give a third, empty page. Zero servers give no page at all.
        Assert.Equal(new[] { 20, 20, 0 }, WithServers(40).AllSrvUiUtems.Select(p => p.SrvUiUtemList.Count));
        Assert.Empty(WithServers(0).AllSrvUiUtems);
    }

    [Fact]
    public void AnAutoDataKeepsItsValueWithNoHandlerAndCallsEachHandlerAdded()
    {
        AutoData<int> data = new AutoData<int>();
        // Set before any handler is added, so no callback sees 3.
        data.Ins = 3;
        List<int> seen = new List<int>();
        data.AddFunc(seen.Add);
        data.Ins = 4;
        // After ClearFunc the set to 5 still updates the stored value but reaches no handler, so
        // seen holds only 4. The cast to int reads the current value.
        data.ClearFunc();
        data.Ins = 5;
        Assert.Equal(5, (int)data);
        Assert.Equal(new[] { 4 }, seen);
    }

    [Fact]
    public void FeedingAgainRefreshesThePagesFromTheList()
    {
        GameLoginLogicData data = WithServers(3);
        data.srvList[1].name = "Renamed";
        data.srvList[1].state = 0;
        // A second feed rebuilds the page entries from srvList, so edits made to the list's Server
        // objects show up in Name and state. Three servers stay on one page.
        data.feedSrvInformationToViewModel();
        Assert.Single(data.AllSrvUiUtems);
        Assert.Equal(("Renamed", 0), (data.AllSrvUiUtems[0].SrvUiUtemList[1].Name, data.AllSrvUiUtems[0].SrvUiUtemList[1].state));
    }

    [Fact]
    public void TheRoleReplyFillsThePlayer()
    {
        TestWorld.Clear();
        DataCenter center = Singleton<DataCenter>.Ins;
        center.initialize();
        // initialize is expected to fill four hero entries, the third carrying the name key
        // "Hero_GJS_Name".
        Assert.Equal(4, center.mGameHeroEmployUiData.mHeroInfoUIDataList.Count);
        Assert.Equal("Hero_GJS_Name", center.mGameHeroEmployUiData.mHeroInfoUIDataList[2].Name);
        center.InitRoleReponse(new Role_Reponse { rolename = "Aster", viplevel = 2, viptub = 30, mclevel = 9, avatar = 5, rename_count = 1 });
        PlayerData player = center.m_PlayerData;
        // Reply fields land in differently named properties: viptub in VIPexp, mclevel in
        // _CorpsLevel, avatar in headIconID and rename_count in renameCount. The role name is also
        // copied into the login info.
        Assert.Equal(("Aster", 2, 30, 9, 5, 1), (player.PlayerName, player.VIPLevel, player.VIPexp, player._CorpsLevel, player.headIconID, player.renameCount));
        Assert.Equal("Aster", center.mGameLoginLogicData.loginInfo.role_Name);
    }

    [Fact]
    public void TheTeamAndTheOpponentFollowTheGameMode()
    {
        TestWorld.Clear();
        DataCenter center = Singleton<DataCenter>.Ins;
        center.initialize();
        List<RoleData> team = new List<RoleData> { new RoleData { heroID = 1 } };
        // Outside any special mode, the setter and the getter both use m_PlayerData.choosedRole,
        // the same list instance.
        center.choosedRole = team;
        Assert.Same(team, center.m_PlayerData.choosedRole);
        // With isInYuanzheng set, the getter returns a different list. Each mode flag is reset
        // afterwards so the next step sees the normal mode.
        center.m_YuanzhengData.isInYuanzheng = true;
        Assert.NotSame(team, center.choosedRole);
        center.m_YuanzhengData.isInYuanzheng = false;
        // In arcade mode the getter returns the arcade data's own list, not the one just assigned.
        ArcadeMG.Ins.m_ArcadeData.isInArcade = true;
        center.choosedRole = new List<RoleData>();
        Assert.Same(ArcadeMG.Ins.m_ArcadeData.choosedRole, center.choosedRole);
        ArcadeMG.Ins.m_ArcadeData.isInArcade = false;

        PlayerData rival = new PlayerData();
        // In Friend mode, enemyPlayer writes through to the friend data's challenge player. In
        // Challenge mode the getter reads another source, which is null here.
        center.m_BattlePreparedType = BattlePrepareType.Friend;
        center.enemyPlayer = rival;
        Assert.Same(rival, center.m_FriendData.m_ChallengePlayer);
        center.m_BattlePreparedType = BattlePrepareType.Challenge;
        Assert.Null(center.enemyPlayer);
    }
}
