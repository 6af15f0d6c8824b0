/*
 * Tests for entering a level, the friend duel, the guild battle and combat event routing. GiveHero
 * puts heroes into player data. Enter builds the numbered dictionary that
 * LevelMG.SwitchToLevelState takes: level config, team and level text. ChallengeBram queues the
 * replies for every request a friend challenge makes, then clicks through the friend panel and the
 * formation editor into the duel. Tests then broadcast combat events through CombatSystem and read
 * CombatData, FriendMG and the recorded requests.
 */
using System.Collections.Generic;
using System.Linq;
using Cmd;
using Net;
using UnityEngine;
using Xunit;

public class LevelTests
{
    private static int Sent(NetProtocol code) { return TestData.Server.Requests.Count(r => r.Key == (ushort)code); }

    private static T LastSent<T>(NetProtocol code) { return ProtoBuf.SerializerFunc.Deserialize<T>(TestData.Server.Requests.Last(r => r.Key == (ushort)code).Value); }

    /// <summary>
    /// Reads DataCenter on each access, so after Boot or EnterGame a test sees the current
    /// CombatData rather than an earlier one.
    /// </summary>
    private static CombatData Combat { get { return Singleton<DataCenter>.Ins.m_CombatData; } }

    /// <summary>Gives the player the hero (at evolve star 2), in the team when asked.</summary>
    private static RoleData GiveHero(int heroId, bool inTeam)
    {
        RoleData role = RoleDataMG.GetRoleDataForPlayer(heroId, 10);
        role.SetEvoloveStar(2);
        Singleton<DataCenter>.Ins.m_PlayerData.m_RoleDatas[heroId] = role;
        if (inTeam)
            Singleton<DataCenter>.Ins.m_PlayerData.choosedRole.Add(role);
        return role;
    }

    /// <summary>
    /// Key 0 holds the level config, key 1 the team object as given (tests pass an int array of
    /// hero ids), and key 3 the level text; key 2 is not set.
    /// </summary>
    private static void Enter(int levelId, object team)
    {
        Dictionary<int, object> data = new Dictionary<int, object>();
        data.Add(0, Singleton<ConfigMG>.Ins.m_LevelTable.GetConfigByKey(levelId));
        data.Add(1, team);
        data.Add(3, Singleton<InputOutputMG>.Ins.LoadText("Level/test"));
        LevelMG.Ins.SwitchToLevelState(LevelState.PrepareLevel, data);
    }

    /// <summary>
    /// With hero 2 in my team, challenges the friend Bram (20001), whose team is heroes 1 (in a
    /// sword and a skin) and 3 (in a shield), and confirms the formation.
    /// </summary>
    private static void ChallengeBram()
    {
        TestWorld.EnterGame(new Role_Reponse { rolename = "Aster", viplevel = 3, gold = 5000 });
        GiveHero(2, true);
        RoleFriendInfo friends = new RoleFriendInfo { friends = new SimpleRole_List() };
        friends.friends.list.Add(new SimpleRole { uid = 20001, rolename = "Bram", level = 15 });
        // Every reply the challenge will need is queued before the friend panel opens, because the
        // panel and the challenge send their requests as they go.
        TestData.Reply(NetProtocol.CP_LOAD_FRIEND, friends);
        TestData.Reply(NetProtocol.CP_LOAD_FRIENDSENERGY, new FriendEnergyData());
        HeroList_Response team = new HeroList_Response();
        team.list.Add(new Hero_Response { herotid = 1, herolv = 15, advlv = 2, quality = 3 });
        team.list.Add(new Hero_Response { herotid = 3, herolv = 14 });
        TestData.Reply(NetProtocol.CP_TEAM_HEROS, team);
        RoleInfo_List roles = new RoleInfo_List();
        // The role name is sent as UTF-8 bytes, not as a string.
        roles.list.Add(new SimpleRoleInfo { rolename = System.Text.Encoding.UTF8.GetBytes("Bram") });
        TestData.Reply(NetProtocol.CP_GET_ROLES, roles);
        ItemList_Response items = new ItemList_Response();
        // Hero 1 carries items 50001 and 60001 and hero 3 carries 50003; the duel test checks
        // these land in the enemy heroes' gear and equipment attributes.
        items.list.Add(new ItemData_Response { idx = 1, tid = 50001, num = 1, herotid = 1 });
        items.list.Add(new ItemData_Response { idx = 2, tid = 60001, num = 1, herotid = 1 });
        items.list.Add(new ItemData_Response { idx = 3, tid = 50003, num = 1, herotid = 3 });
        TestData.Reply(NetProtocol.CP_ARENA_ITEMS, items);
        UiFactory.Ins.ShowUI(UiPrefabName.FriendPanel, true, false);
        // The friend's team being in m_FriendTeamList means the team reply has been handled, so
        // the challenge button can act on it.
        TestWorld.RunUntil(() => Singleton<DataCenter>.Ins.m_FriendData.m_FriendTeamList.ContainsKey(20001));
        Assert.True(TestWorld.Click("ChallangeBtn"));
        TestWorld.RunUntil(() => TestWorld.Find("EditYuanzhengRoleQueue(Clone)") != null);
        Assert.True(TestWorld.Click("ConfirmBtn"));
        // The duel counts as entered once the friend win/lose logic object exists.
        TestWorld.RunUntil(() => TestWorld.Find("LevelWinOrLoseFriendLogic") != null);
    }

    [Fact]
    public void EnteringALevelPreloadsTheTeamAndTheFirstWaveThenTheRestAndStartsItsLogicsUntilItIsFinished()
    {
        TestWorld.Boot();
        GiveHero(1, false);
        // Clearing the animator table means the key lists asserted below show only what this level
        // loads.
        DBAnimationMG.Instance.m_AnimatorInfos.Clear();
        List<string> errors = TestData.Errors(() =>
        {
            // Hero 9 was never given, and only hero 1 becomes a combat actor.
            Enter(100001, new[] { 1, 9 });
            Assert.Equal(new[] { 1 }, Combat.m_CombatActorDatas.Keys);
            // Once s_PreLoad is set, only the team's "zs" and the first wave m1 to m3 are loaded,
            // and the win/lose logic has not started yet.
            TestWorld.RunUntil(() => PreLoadRes.s_PreLoad);
            Assert.Equal(new[] { "zs", "m1", "m2", "m3" }, DBAnimationMG.Instance.m_AnimatorInfos.Keys);
            Assert.Null(TestWorld.Find("LevelWinOrLoseLogic"));
            TestWorld.RunUntil(() => TestWorld.Find("PreLoad") == null);
        });
        Assert.Empty(errors);
        // After the PreLoad object is gone, the remaining waves m4 to m7 have been loaded as well.
        Assert.Equal(new[] { "zs", "m1", "m2", "m3", "m4", "m5", "m6", "m7" }, DBAnimationMG.Instance.m_AnimatorInfos.Keys);
        Assert.NotNull(TestWorld.Find("LevelStatLogic"));
        // The countdown sits just below 90 seconds, so it has started and run for less than a
        // second.
        Assert.True(Combat.TimeCountDownInSec < 90 && Combat.TimeCountDownInSec > 89);

        // Finishing the level removes the stat and win/lose logics and marks the combat as ended.
        LevelMG.Ins.SwitchToLevelState(LevelState.FinishOneLevel, null);
        TestWorld.Frames(1);
        Assert.Null(TestWorld.Find("LevelStatLogic"));
        Assert.Null(TestWorld.Find("LevelWinOrLoseLogic"));
        Assert.True(Combat.isEnd);
    }

    [Fact]
    public void AChallengeAsksForTheTeamsOpensTheFormationAndItsConfirmEntersTheDuelWithTheEnemysEquipment()
    {
        ChallengeBram();
        // My own team is requested under role 10001 as a normal team, while the friend's heroes
        // are requested as a fight team.
        GetTeam_Request mine = LastSent<GetTeam_Request>(NetProtocol.CP_GET_TEAM);
        Assert.Equal(10001, mine.uid);
        Assert.Equal(TeamType.TeamType_Normal, mine.type);
        Assert.Equal(new[] { 20001 }, LastSent<RoleList_Request>(NetProtocol.CP_GET_ROLES).uids);
        Assert.Equal(TeamType.TeamType_Fight, LastSent<GetTeam_Request>(NetProtocol.CP_TEAM_HEROS).type);
        // Arena items are asked for the friend's heroes 1 and 3 in that order, and the enter
        // request targets the friend.
        Assert.Equal(new[] { 1, 3 }, LastSent<HeroIdxList_Request>(NetProtocol.CP_ARENA_ITEMS).list.Select(h => h.herotid));
        Assert.Equal(20001, LastSent<FriendPvPEnter_Request>(NetProtocol.CP_FRIEND_PVP_ENTER).targetuid);
        Assert.Null(TestWorld.Find("EditYuanzhengRoleQueue(Clone)"));

        Assert.Equal(LevelMode.FriendChallange, Combat.m_Mode);
        Assert.Equal(130021001, Combat.m_LevelConfig.ID);
        // The other side joins as team 2 under its ids plus 9000, and its heroes (hero 1 in its skin) are preloaded.
        Assert.Equal(new[] { 2, 9001, 9003 }, Combat.m_CombatActorDatas.Keys);
        Assert.Equal(new[] { 9001, 9003 }, Combat.m_CombatActorDatas.Values.Where(a => a._Team == 2).Select(a => a._Uid));
        // xUnit's Subset takes the superset first, so this requires all three names to be among
        // the loaded animator keys.
        Assert.Subset(new HashSet<string>(DBAnimationMG.Instance.m_AnimatorInfos.Keys), new HashSet<string> { "fs", "zs_skin", "gjs" });
        Assert.Equal(new[] { 2 }, Singleton<FriendMG>.Ins.m_SelfTeam.Select(r => r.heroID));
        List<RoleData> enemy = Singleton<FriendMG>.Ins.m_EnemyTeam;
        Assert.Equal(new[] { 1, 3 }, enemy.Select(r => r.heroID));
        // Item 60001 goes into hero 1's Avatar slot and 50001 into gear slot 2.
        Assert.Equal(60001, enemy[0]._Gears[GearType.Avatar]);
        Assert.Equal(50001, enemy[0]._Gears[(GearType)2]);
        // Hero 1 has 120 in equipment attribute 1, and hero 3 has 80 in attribute 2.
        Assert.Equal(120, enemy[0].m_EquipAttributes[1]);
        Assert.Equal(80, enemy[1].m_EquipAttributes[2]);
        Assert.True(Singleton<DataCenter>.Ins.m_PlayerData.IsAutoMode);
    }

    [Fact]
    public void TheDeathsOfTheEnemysTwoHeroesWinTheDuelWhoseResultBringsTheWinPanel()
    {
        ChallengeBram();
        int before = Sent(NetProtocol.CP_FRIEND_PVP_RESULT);
        // The first enemy death leaves the duel running; the second wins it and switches auto mode
        // off.
        CombatSystem.Ins.BroadcastEvent(CombatEvent.Actor_Action_Die, 9001, null);
        Assert.False(Combat.isEnd);
        CombatSystem.Ins.BroadcastEvent(CombatEvent.Actor_Action_Die, 9003, null);
        Assert.True(Combat.isWon);
        Assert.False(Singleton<DataCenter>.Ins.m_PlayerData.IsAutoMode);
        TestWorld.RunUntil(() => Sent(NetProtocol.CP_FRIEND_PVP_RESULT) > before);
        FriendPvPResult_Request result = LastSent<FriendPvPResult_Request>(NetProtocol.CP_FRIEND_PVP_RESULT);
        Assert.Equal((int)COMBATRESULT.Win, result.result);
        // A win reports appraise 3 and costtime equal to the combat's secondUsed.
        Assert.Equal(3, result.appraise);
        Assert.Equal(20001, result.targetuid);
        Assert.Equal(Combat.secondUsed, result.costtime);
        TestWorld.RunUntil(() => TestWorld.Find("LevelVictoryPanelV2(Clone)") != null);
        // Sending the result leaves a friend-challenge cooldown above 590.
        Assert.True(FriendCD.Ins.FriendChallangeCD > 590);
    }

    [Fact]
    public void AnEnemyDiesOnlyAtItsIdPlus9000AndTheFallOfMyTeamLosesTheDuel()
    {
        ChallengeBram();
        int before = Sent(NetProtocol.CP_FRIEND_PVP_RESULT);
        // Uid 1 is not an actor in this duel (enemy hero 1 is 9001), so its death changes nothing;
        // 9003 removes hero 3 from the enemy team.
        CombatSystem.Ins.BroadcastEvent(CombatEvent.Actor_Action_Die, 1, null);
        CombatSystem.Ins.BroadcastEvent(CombatEvent.Actor_Action_Die, 9003, null);
        Assert.Equal(new[] { 1 }, Singleton<FriendMG>.Ins.m_EnemyTeam.Select(r => r.heroID));
        Assert.False(Combat.isEnd);
        // Uid 2 is my only hero, so its death ends the duel as a loss.
        CombatSystem.Ins.BroadcastEvent(CombatEvent.Actor_Action_Die, 2, null);
        Assert.True(Combat.isEnd);
        Assert.False(Combat.isWon);
        TestWorld.RunUntil(() => Sent(NetProtocol.CP_FRIEND_PVP_RESULT) > before);
        Assert.Equal((int)COMBATRESULT.Lose, LastSent<FriendPvPResult_Request>(NetProtocol.CP_FRIEND_PVP_RESULT).result);
        // The loss plays the failure music and never shows the victory panel.
        TestWorld.RunUntil(() => SoundManager.Ins.GetComponents<AudioSource>()[0].clip.name == "Wave/Music/music_failure.mp3");
        Assert.Null(TestWorld.Find("LevelVictoryPanelV2(Clone)"));
    }

    [Fact]
    public void TheDuelsTimeLimitRunningOutLosesItAndSendsTheTimeUsed()
    {
        ChallengeBram();
        int before = Sent(NetProtocol.CP_FRIEND_PVP_RESULT);
        // After 50 frames the countdown is still positive and no result has been sent.
        TestWorld.Frames(50);
        Assert.Equal(0, Sent(NetProtocol.CP_FRIEND_PVP_RESULT) - before);
        Assert.True(Combat.TimeCountDownInSec > 0);
        TestWorld.RunUntil(() => Sent(NetProtocol.CP_FRIEND_PVP_RESULT) > before, 30);
        FriendPvPResult_Request result = LastSent<FriendPvPResult_Request>(NetProtocol.CP_FRIEND_PVP_RESULT);
        Assert.Equal((int)COMBATRESULT.Lose, result.result);
        // A timeout sends a loss with costtime 3 and appraise 1.
        Assert.Equal(3, result.costtime);
        Assert.Equal(1, result.appraise);
        Assert.True(Combat.isEnd);
        Assert.False(Combat.isWon);
        TestWorld.RunUntil(() => SoundManager.Ins.GetComponents<AudioSource>()[0].clip.name == "Wave/Music/music_failure.mp3");
    }

    [Fact]
    public void AGuildBattleSendsDeathsToTheGuildBattleAndTheOtherEventsToTheLevelsStatistics()
    {
        TestWorld.Boot();
        GiveHero(1, false);
        // The mode and a stale kill count are set before entering; the guild level resets killed
        // to 0 when it starts.
        Combat.m_Mode = LevelMode.GuildBoss;
        Combat.killed = 5;
        Enter(130050001, new[] { 1 });
        TestWorld.RunUntil(() => TestWorld.Find("GuildLevelStatLogic") != null);
        Assert.Equal(0, Combat.killed);
        // The death of 501, which is not in my team, counts as a kill; the death of my actor 1
        // marks it dead and leaves the count at 1.
        CombatSystem.Ins.BroadcastEvent(CombatEvent.Actor_Action_Die, 501, null);
        Assert.Equal(1, Combat.killed);
        CombatSystem.Ins.BroadcastEvent(CombatEvent.Actor_Action_Die, 1, null);
        Assert.True(Combat.m_CombatActorDatas[1].isDead);
        Assert.Equal(1, Combat.killed);
    }

    /// <summary>
    /// Test actor that records every event it receives and hands the first argument to setCallBack,
    /// so triggerRecall can later run a finish callback.
    /// </summary>
    private class Actor : iCombatInstance
    {
        public readonly List<CombatEvent> Received = new List<CombatEvent>();

        public override void OnRecvEvent(CombatEvent _Event, iCombatInstance _Object, object _FirstArgs)
        {
            Received.Add(_Event);
            setCallBack(_FirstArgs);
        }
    }

    [Fact]
    public void ACombatObjectsEventReachesItsTargetOrEveryObjectAndTheFinishCallbackRunsOnce()
    {
        TestWorld.Clear();
        Actor a = new GameObject("A").AddComponent<Actor>();
        Actor b = new GameObject("B").AddComponent<Actor>();
        a.uid = 7;
        b.uid = 8;
        int finished = 0;
        // Three sends from a: by uid 8, by b's GameObject, and with a null target (the object cast
        // selects that overload). Only the null-target one also reaches a itself.
        a.SendEvent(CombatEvent.Actor_AI_Cast_Skill, 8, new EventData(null, (delEventFinished)(() => finished++)));
        a.SendEvent(CombatEvent.Actor_Action_Select, b.gameObject, null);
        a.SendEvent(CombatEvent.UI_Hide_AllUI, (object)null);
        Assert.Equal(new[] { CombatEvent.UI_Hide_AllUI }, a.Received);
        Assert.Equal(new[] { CombatEvent.Actor_AI_Cast_Skill, CombatEvent.Actor_Action_Select, CombatEvent.UI_Hide_AllUI }, b.Received);
        Assert.Same(b, CombatSystem.Ins.getInstanceFromUid(8));
        // Triggering the recall twice runs the finish callback from the first event only once.
        b.triggerRecall();
        b.triggerRecall();
        Assert.Equal(1, finished);
    }
}
