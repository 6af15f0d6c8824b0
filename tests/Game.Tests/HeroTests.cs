/*
 * Checks hero screens and data in the test world: the formation panel that seats heroes into a
 * team and sends the seats to the server, the expedition view of that panel, the role reply's
 * filling of the hero lists, the new-hero card animation, the where-to-get popup and equipment
 * rows in the local store. FourHeroes builds the role that most tests enter with, and the helpers
 * read back requests, slot names, seats and alerts. Several tests write into the shared DataCenter
 * singleton before opening a panel; the expedition test restores what it changed in a finally
 * block.
 */
using System.Collections.Generic;
using System.Linq;
using Cmd;
using Net;
using UnityEngine;
using Xunit;

public class HeroTests
{
    private static int Sent(NetProtocol code) { return TestData.Server.Requests.Count(r => r.Key == (ushort)code); }

    /// <summary>
    /// Decodes the most recent request of that code as protobuf T.
    /// </summary>
    private static T LastSent<T>(NetProtocol code) { return ProtoBuf.SerializerFunc.Deserialize<T>(TestData.Server.Requests.Last(r => r.Key == (ushort)code).Value); }

    private static DataCenter Data { get { return Singleton<DataCenter>.Ins; } }

    /// <summary>
    /// Keeps only alert labels and strips their 11-character "textlabel: " prefix, leaving the
    /// message key.
    /// </summary>
    private static List<string> Alerts() { return TestWorld.Labels().Where(l => l.StartsWith("textlabel: ")).Select(l => l.Substring(11)).ToList(); }

    /// <summary>A role of heroes 1 to 4 (at levels 15, 12, 10, 8, stars 2, 1, 3, 0 and qualities 3, 2, 4, 1) whose ordinary team has those seats.</summary>
    private static Role_Reponse FourHeroes(params int[] team)
    {
        // No team beyond the ordinary one is added here; a test that needs another adds it to
        // teamlist itself.
        Role_Reponse role = new Role_Reponse { rolename = "Aster", viplevel = 3, mclevel = 12 };
        role.herolist.Add(new Hero_Response { herotid = 1, herolv = 15, advlv = 2, quality = 3 });
        role.herolist.Add(new Hero_Response { herotid = 2, herolv = 12, advlv = 1, quality = 2 });
        role.herolist.Add(new Hero_Response { herotid = 3, herolv = 10, advlv = 3, quality = 4 });
        role.herolist.Add(new Hero_Response { herotid = 4, herolv = 8, advlv = 0, quality = 1 });
        // The team is padded with four zeros and only the first four values are used, so
        // FourHeroes(1, 2) seats 1, 2, 0, 0 and zero marks an empty seat.
        int[] seats = team.Concat(new int[4]).ToArray();
        role.teamlist.Add(new Team_Response { sit_1 = seats[0], sit_2 = seats[1], sit_3 = seats[2], sit_4 = seats[3], type = TeamType.Normal });
        return role;
    }

    private static EditYuanzhengRoleQueue OpenFormation()
    {
        EditYuanzhengRoleQueue panel = UiFactory.Ins.ShowUI(UiPrefabName.EditYuanzhengRoleQueue, true, false).GetComponent<EditYuanzhengRoleQueue>();
        // One frame lets the panel lay out its grids before they are read.
        TestWorld.Frames(1);
        return panel;
    }

    /// <summary>
    /// Names of the slots currently shown in the grid, in hierarchy order.
    /// </summary>
    private static List<string> Slots(UIGrid grid) { return grid.GetComponentsInChildren<HeroAvatarSlot>().Select(s => s.name).ToList(); }

    private static HeroAvatarSlot Slot(string name) { return TestWorld.Find(name).GetComponent<HeroAvatarSlot>(); }

    private static int[] Seats(Team_Response team) { return new[] { team.sit_1, team.sit_2, team.sit_3, team.sit_4 }; }

    [Fact]
    public void TheFormationShowsTheReserveAndTheTeamAndAClickMovesAHeroInOrOutSendingTheSeats()
    {
        TestWorld.EnterGame(FourHeroes(1, 2));
        EditYuanzhengRoleQueue panel = OpenFormation();
        // Every hired hero appears in the reserve, including those already seated.
        Assert.Equal(new[] { "Reserve1", "Reserve2", "Reserve3", "Reserve4" }, Slots(panel.ReserveGrid));
        Assert.Equal(new[] { "Team1", "Team2" }, Slots(panel.TeamGrid));
        HeroAvatarSlot first = Slot("Reserve1");
        // Hero 1 has quality 3, which colours its name with the tag [0070DD] and its quality
        // sprite with the same 0070DD.
        Assert.Equal("[0070DD]Hero_ZS_Name[-]", first.HeroNameLabel.text);
        Assert.Equal("15", first.HeroDegreeLabel.text);
        // Two stars are shown for advlv 2.
        Assert.Equal(2, first.m_goStarList.Count(s => s.gameObject.activeSelf));
        Assert.Equal(new Color32(0x00, 0x70, 0xDD, 255), first.HeroQualitySprite.color);
        // A reserve hero who is seated is ticked and greyed; hero 3, not seated, is not.
        Assert.True(first.TickTexture.gameObject.activeSelf && first.GrayTexture.gameObject.activeSelf);
        Assert.False(Slot("Reserve3").TickTexture.gameObject.activeSelf);

        List<object> posted = new List<object>();
        EventCenterWithFunc<GameEventType>.EventFunc listener = posted.Add;
        EventMG.GameEvent.AddFunc(GameEventType.OutToFightHero, listener);
        int before = Sent(NetProtocol.CP_SET_TEAM);
        // Clicking an unseated reserve hero seats it in the next slot, posts one OutToFightHero
        // event and ticks the reserve slot.
        Assert.True(TestWorld.Click("Reserve3"));
        EventMG.GameEvent.DelFunc(GameEventType.OutToFightHero, listener);
        Assert.Single(posted);
        Assert.Equal(new[] { "Team1", "Team2", "Team3" }, Slots(panel.TeamGrid));
        Assert.True(Slot("Reserve3").TickTexture.gameObject.activeSelf);
        TestWorld.RunUntil(() => Sent(NetProtocol.CP_SET_TEAM) > before);
        // The request carries the new seats 1, 2, 3, 0 as an ordinary team.
        Assert.Equal(new[] { 1, 2, 3, 0 }, Seats(LastSent<Team_Response>(NetProtocol.CP_SET_TEAM)));
        Assert.Equal(TeamType.Normal, LastSent<Team_Response>(NetProtocol.CP_SET_TEAM).type);
        // The new hero also gets combat data under its id, 3.
        Assert.Equal(3, Data.m_CombatData.m_CombatActorDatas[3]._OriginDatas._ConfigId);

        // Removing Team1 shifts the others left, giving seats 2, 3, 0, 0; the slots keep their
        // names, so Team2 and Team3 remain.
        Assert.True(TestWorld.Click("Team1"));
        Assert.Equal(new[] { "Team2", "Team3" }, Slots(panel.TeamGrid));
        Assert.Equal(new[] { "Reserve1", "Reserve2", "Reserve3", "Reserve4" }, Slots(panel.ReserveGrid));
        Assert.False(Slot("Reserve1").TickTexture.gameObject.activeSelf);
        TestWorld.RunUntil(() => Sent(NetProtocol.CP_SET_TEAM) > before + 1);
        Assert.Equal(new[] { 2, 3, 0, 0 }, Seats(LastSent<Team_Response>(NetProtocol.CP_SET_TEAM)));
    }

    [Fact]
    public void AFullTeamAHeroAlreadyInAndTheLastHeroLeavingAreRefusedWithTheirAlerts()
    {
        TestWorld.EnterGame(FourHeroes(1, 2, 3));
        // With the fourth grid closed a team of three is full, so Reserve4 is refused with
        // Msg_TeamFull.
        Data.mGameRoleSystemUiData.mOutFightGrid[3] = false;
        EditYuanzhengRoleQueue panel = OpenFormation();
        int before = Sent(NetProtocol.CP_SET_TEAM);
        Assert.True(TestWorld.Click("Reserve4"));
        Assert.Equal(new[] { "Msg_TeamFull" }, Alerts());
        Assert.Equal(new[] { "Team1", "Team2", "Team3" }, Slots(panel.TeamGrid));

        Data.mGameRoleSystemUiData.mOutFightGrid[3] = true;
        // HeroOutFight on a hero already seated is refused with Msg_HeroInTeam and the team stays
        // at three.
        Slot("Reserve1").HeroOutFight();
        TestWorld.Frames(1);
        Assert.Contains("Msg_HeroInTeam", Alerts());
        Assert.Equal(3, Data.choosedRole.Count);

        // Slots whose hero has left the list they draw from do nothing.
        RoleData third = Data.choosedRole[2];
        Data.choosedRole.RemoveAt(2);
        Data.mGameRoleSystemUiData.mHireHeroList.RemoveAll(h => h.heroID == 4);
        // With hero 3 gone from the chosen list and hero 4 from the hire list, their slots'
        // actions log no error and change nothing.
        Assert.Empty(TestData.Errors(() => { TestWorld.Click("Team3"); Slot("Reserve4").HeroOutFight(); }));
        Assert.Equal(2, Data.choosedRole.Count);
        // The third hero is put back so the remaining steps start from a team of three again.
        Data.choosedRole.Add(third);

        // Only hero 3 is seated at the end: the first two clicks each sent new seats, and the
        // last, which would empty the team, was refused with Msg_KeepOneHero.
        Assert.True(TestWorld.Click("Team1"));
        Assert.True(TestWorld.Click("Reserve2"));
        Assert.True(TestWorld.Click("Team3"));
        Assert.Contains("Msg_KeepOneHero", Alerts());
        Assert.Equal(new[] { "Team3" }, Slots(panel.TeamGrid));
        TestWorld.RunUntil(() => Sent(NetProtocol.CP_SET_TEAM) == before + 2);
        Assert.Equal(new[] { 3, 0, 0, 0 }, Seats(LastSent<Team_Response>(NetProtocol.CP_SET_TEAM)));
    }

    [Fact]
    public void InAnExpeditionTheSlotsShowTheHpLeftOrTheDeathMarkAndAnEnemysClickShowsItsTeam()
    {
        TestWorld.EnterGame(FourHeroes(1, 2));
        // The expedition state lives in the shared DataCenter, so it is restored in finally even
        // when an assertion fails.
        BattlePrepareType prepared = Data.m_BattlePreparedType;
        try
        {
            YuanzhengData expedition = Data.m_YuanzhengData;
            expedition.isInYuanzheng = true;
            Data.m_BattlePreparedType = BattlePrepareType.Yuanzheng;
            expedition.choosedRole = new List<RoleData>(Data.m_PlayerData.choosedRole);
            foreach (RoleData hero in Data.m_PlayerData.m_RoleDatas.Values)
                hero.m_AttributeDatas[8] = new RoleAttributeData { _PropertiesChangeByValue = { { 5, 1200 } } };
            // Heroes 1 and 4 have HP recorded; heroes 2 and 3 have none.
            expedition.m_HeroHP[1] = 300;
            expedition.m_HeroHP[4] = 500;
            RoleData enemy = RoleDataMG.GetRoleDataForPlayer(1, 20);
            enemy.SetQuality(4, true);
            enemy.m_AttributeDatas[8] = new RoleAttributeData { _PropertiesChangeByValue = { { 5, 800 } } };
            expedition.m_ChallengePlayer = new PlayerData { PlayerId = 20001 };
            expedition.m_ChallengePlayer.choosedRole.Add(enemy);
            expedition.m_EnemyHeroHP[1] = 600;
            expedition.enemyPlayList.AddRange(new[] { 20005, 20001 });
            expedition.currentTowerIdx = 130019003;
            Data.m_FriendData.m_FriendTeamList[20001] = new List<int> { 1 };
            Data.m_FriendData.m_FriendDetailedInfor["120001"] = enemy;
            EditYuanzhengRoleQueue panel = OpenFormation();

            // Hero 1's bar is 300 / 1200 = 0.25.
            Assert.Equal(0.25f, Slot("Team1").transform.Find("Progress Bar").GetComponent<UISlider>().sliderValue);
            // Team2 and Reserve3 have no HP recorded, and both show the death mark.
            Assert.True(Slot("Team2").transform.Find("DeathMark").gameObject.activeSelf);
            Assert.True(Slot("Reserve3").transform.Find("deadMaskBg").gameObject.activeSelf);
            Assert.True(Slot("Reserve3").transform.Find("DeathMark").gameObject.activeSelf);
            // Reserve4 has HP recorded but shows no bar.
            Assert.False(Slot("Reserve4").transform.Find("Progress Bar").gameObject.activeSelf);
            Assert.Equal(new[] { "Enemy1" }, Slots(panel.EnemyGrid));
            Assert.Equal("20", Slot("Enemy1").HeroDegreeLabel.text);
            // The enemy at level 20 has 600 of 800, a bar of 0.75.
            Assert.Equal(0.75f, Slot("Enemy1").transform.Find("Progress Bar").GetComponent<UISlider>().sliderValue);

            int before = Sent(NetProtocol.CP_SET_TEAM);
            // Clicking a hero marked dead does not seat it.
            Assert.True(TestWorld.Click("Reserve3"));
            Assert.Equal(new[] { "Team1", "Team2" }, Slots(panel.TeamGrid));
            Assert.True(TestWorld.Click("Enemy1"));
            TeamInforPanelLogic team = TestWorld.Find("TeamInforPanel(Clone)").GetComponent<TeamInforPanelLogic>();
            Assert.Equal("Hero_ZS_Name", team.NameLabel.text);
            Assert.Equal("20", team.LevelLabel.text);
            // Showing the enemy's team sends no seats.
            Assert.Equal(before, Sent(NetProtocol.CP_SET_TEAM));
        }
        finally
        {
            // A new YuanzhengData replaces everything the test set, and the saved battle-prepare
            // type is put back.
            Data.m_YuanzhengData = new YuanzhengData();
            Data.m_BattlePreparedType = prepared;
        }
    }

    [Fact]
    public void TheRoleReplyHiresItsHeroesLaysOutTheTeamsAndTheRecruitPricesAndHiredHeroesKeepTheirDataInStep()
    {
        Role_Reponse reply = FourHeroes(2);
        // Hero 4 is left out, so the reply hires heroes 1 to 3.
        reply.herolist.RemoveAt(3);
        // The reply carries an expedition team seating heroes 3 and 1, besides the ordinary team
        // seating hero 2.
        reply.teamlist.Add(new Team_Response { sit_1 = 3, sit_2 = 1, type = TeamType.Yuanzheng });
        TestWorld.EnterGame(reply);
        GameRoleSystemUiData heroes = Data.mGameRoleSystemUiData;
        Assert.Equal(new[] { 1, 2, 3 }, heroes.mHireHeroList.Select(r => r.heroID));
        Assert.Equal(new[] { 1, 2, 3 }, Data.m_PlayerData.m_RoleDatas.Keys.OrderBy(k => k));
        // Each hired hero is kept in the hire list, the role data and the combat data under the
        // same id.
        Assert.Equal(new[] { 1, 2, 3 }, Data.m_CombatData.m_CombatActorDatas.Keys.OrderBy(k => k));
        RoleData first = Data.m_PlayerData.m_RoleDatas[1];
        // Hero 1 keeps level 15, star 2 and quality 3 from the reply.
        Assert.Equal(new[] { 15, 2, 3 }, new[] { first._Level, first.GetEvoloveStar(), first.GetQuality() });
        Assert.Equal(10, heroes.GetHero_ResponseByHeroId(3).herolv);
        Assert.Equal(new[] { 2 }, Data.choosedRole.Select(r => r.heroID));
        Assert.Equal(new[] { 3, 1, 0, 0 }, new[] { heroes.mYuanzhengOutFightTeam.sit1_heroID, heroes.mYuanzhengOutFightTeam.sit2_heroID, heroes.mYuanzhengOutFightTeam.sit3_heroID, heroes.mYuanzhengOutFightTeam.sit4_heroID });
        // Six grids: the first four cost 0 and are open, the last two cost 100 and 200 and are
        // locked.
        Assert.Equal(new[] { 0, 0, 0, 0, 100, 200 }, heroes.mRoleGridInfoList.Select(g => g.OpenLockMoney));
        Assert.Equal(new[] { true, true, true, true, false, false }, heroes.mRoleGridInfoList.Select(g => g.IsOpenLock));

        // Adding hero 4 at level 5 appends it, builds its hero reply and shares one RoleData
        // between the role and combat maps.
        heroes.AddHireHero(RoleDataMG.GetRoleDataForPlayer(4, 5));
        Assert.Equal(4, heroes.mHireHeroList.Last().heroID);
        Assert.Equal(5, heroes.GetHero_ResponseByHeroId(4).herolv);
        Assert.Same(Data.m_PlayerData.m_RoleDatas[4], Data.m_CombatData.m_CombatActorDatas[4]._OriginDatas);
        RoleData upgraded = RoleDataMG.GetRoleDataForPlayer(4, 6);
        // Updating puts the new RoleData into both maps.
        heroes.UpdateHireHero(upgraded);
        Assert.Same(upgraded, Data.m_PlayerData.m_RoleDatas[4]);
        Assert.Same(upgraded, Data.m_CombatData.m_CombatActorDatas[4]._OriginDatas);
        // The argument is a list index: index 3 is the fourth entry, hero 4, so the list is 1, 2,
        // 3 again and key 4 leaves both maps.
        heroes.RemoveHireHero(3);
        Assert.Equal(new[] { 1, 2, 3 }, heroes.mHireHeroList.Select(r => r.heroID));
        Assert.False(Data.m_PlayerData.m_RoleDatas.ContainsKey(4));
        Assert.False(Data.m_CombatData.m_CombatActorDatas.ContainsKey(4));
    }

    [Fact]
    public void TheNewHeroCardGrowsSpinsSlowsSnapsStraightPlaysItsSoundAndEffectShrinksGoesAndCallsBack()
    {
        TestWorld.Boot();
        int calls = 0;
        HeroCardPanelLogic card = UiFactory.Ins.ShowModalUI(UiPrefabName.HeroCardPanel).GetComponent<HeroCardPanelLogic>();
        card.setData(3, () => calls++);
        Transform hero = card.m_HeroAttributeInfoPanel.transform;
        Assert.Equal("Hero_GJS_Name", hero.GetComponent<HeroAttributeInfoPanelLogic>().NameLabel.text);
        // The card starts at scale 0.01.
        Assert.Equal(0.01f, hero.localScale.x);
        TestWorld.Frames(4);
        // Four frames in, it is partly grown and turned away from 0, with the star layer still
        // hidden.
        Assert.InRange(hero.localScale.x, 0.1f, 0.9f);
        Assert.InRange(hero.eulerAngles.z, 1f, 359f);
        Assert.False(hero.Find("starLayer").gameObject.activeSelf);
        TestWorld.Frames(12);
        // Twelve frames later it is at full size and spinning slower than 1800, with no sound
        // played yet.
        Assert.Equal(1f, hero.localScale.x);
        Assert.True(card.speed < 1800f);
        Assert.Null(TestWorld.Find("NGUITools sound"));
        TestWorld.Frames(1);
        // The next frame snaps it straight and plays the card's clip once through NGUITools' sound
        // object.
        Assert.Equal(0f, hero.eulerAngles.z, 3);
        Assert.Same(card.audioClip, TestWorld.Find("NGUITools sound").GetComponent<AudioSource>().lastOneShot);
        Assert.False(card.m_Effect.activeSelf);
        // The effect is turned on only after the snap; the callback comes later, once.
        TestWorld.RunUntil(() => card.m_Effect.activeSelf);
        Assert.Equal(0, calls);
        TestWorld.RunUntil(() => calls == 1);
        Assert.NotNull(TestWorld.Find("HeroCardPanel(Clone)"));
        // The panel is still present when the callback runs and closes afterwards, left straight
        // and shrunk below 0.1.
        TestWorld.RunUntil(() => TestWorld.Find("HeroCardPanel(Clone)") == null);
        Assert.Equal(1, calls);
        Assert.Equal(0f, hero.eulerAngles.z, 3);
        Assert.True(hero.localScale.x < 0.1f);
    }

    private static GetGoodWayPanelUIScript OpenWays(int itemId, int need)
    {
        GetGoodWayPanelUIScript.Create(itemId, need);
        TestWorld.Frames(1);
        return TestWorld.Find("GetGoodsWayPanel(Clone)").GetComponent<GetGoodWayPanelUIScript>();
    }

    private static List<GetWayCellPanelUIScript> Ways(GetGoodWayPanelUIScript panel) { return panel.WayGrid.GetComponentsInChildren<GetWayCellPanelUIScript>().ToList(); }

    [Fact]
    public void TheWhereToGetPopupShowsTheItemAndAWayForEachOfItsJumpsAndAWaysClickJumpsWithTheBuySet()
    {
        TestWorld.EnterGame();
        // Two of item 40002 are in the bag, against 5 needed.
        Data.m_PlayerData.m_ItemDatas[7] = new ItemData(new ItemData_Response { idx = 7, tid = 40002, num = 2 });
        GetGoodWayPanelUIScript panel = OpenWays(40002, 5);
        Assert.Equal("[A335EE]Item_Scroll[-]", panel.NameLabel.text);
        Assert.Equal("slot_3_1", panel.IconBackgroundSprite.spriteName);
        // The count shows the need, then what is held in the colour tag [B22222].
        Assert.Equal("5([B22222]2[-])", panel.NumLabel.text);
        Assert.Equal("prefabs_44_01", panel.WayLabel.text);
        Assert.False(panel.NoneLabel.gameObject.activeSelf);
        Assert.Equal(new[] { "Way_Friend", "Way_Guild" }, Ways(panel).Select(w => w.NameLable.text));

        // A way's click opens its panel and sets the store's buy to the item, 40002, with a count
        // of 999.
        Assert.True(UICamera.Click(Ways(panel)[0].WayBtn.gameObject));
        TestWorld.Frames(1);
        Assert.NotNull(TestWorld.Find("FriendPanel(Clone)"));
        Assert.Equal(new[] { 40002, 999 }, new[] { BaseMonoMG<StoreBuyAndSellBox>.Ins.m_BuyItemId, BaseMonoMG<StoreBuyAndSellBox>.Ins.m_BuyNum });
    }

    [Fact]
    public void AWayBelowItsUnlockLevelOrToALockedLevelJumpsNowhereAndAnItemWithoutWaysSaysSo()
    {
        TestWorld.EnterGame();
        GetGoodWayPanelUIScript panel = OpenWays(40002, 0);
        // With nothing needed the count label is empty.
        Assert.Equal("", panel.NumLabel.text);
        // The second way, the guild, is closed to this player and shows Msg_SystemClosed.
        Assert.True(UICamera.Click(Ways(panel)[1].WayBtn.gameObject));
        TestWorld.Frames(1);
        Assert.Equal(new[] { "Msg_SystemClosed" }, Alerts());
        Assert.Null(TestWorld.Find("FriendPanel(Clone)"));

        // Level 100001 is marked locked.
        Data.m_LevelData.levelInfos[100001] = new LevelInfo { isLocked = true };
        // The old popup is closed first so Find returns the new one.
        UiFactory.Ins.UnshowUI(panel.gameObject);
        panel = OpenWays(40003, 1);
        Assert.Equal("Item_Ore", panel.NameLabel.text);
        // Item 40003 has a single way, to a locked level, so its click shows Msg_LevelLocked.
        Assert.True(UICamera.Click(Ways(panel).Single().WayBtn.gameObject));
        TestWorld.Frames(1);
        Assert.Contains("Msg_LevelLocked", Alerts());

        UiFactory.Ins.UnshowUI(panel.gameObject);
        panel = OpenWays(100001, 1);
        // An item without ways shows "Way_None" and an empty grid.
        Assert.Equal("Way_None", panel.NoneLabel.text);
        Assert.Empty(Ways(panel));
    }

    [Fact]
    public void EquipmentRowsGoToTheLocalStoreAndComeBackFromIt()
    {
        TestWorld.Boot();
        EquipData sword = new EquipData { listId = 3, currentLevel = 4 };
        // Each save writes a row keyed by listId; saving listId 3 again at level 6 replaces its
        // row.
        sword.Serialization();
        new EquipData { listId = 5 }.Serialization();
        sword.currentLevel = 6;
        sword.Serialization();
        // A new LocalDataMg reads the saved rows back through initialize.
        LocalDataMg store = new LocalDataMg();
        store.initialize();
        Dictionary<string, PlayerDataConfig> rows = store.m_PlayerDataLocal.GetConfig();
        Assert.Equal(new[] { "3", "5" }, rows.Keys);
        EquipData back = EquipData.Deserialization(rows["3"]);
        Assert.Equal(3, back.listId);
        Assert.Equal(6, back.currentLevel);
        // An equipment saved without a level reads back as level 1.
        Assert.Equal(1, EquipData.Deserialization(rows["5"]).currentLevel);
    }
}
