/*
 * Tests the screens after a fight and a few combat effects. WinLevel boots the world, gives the
 * player heroes 1 and 2 and puts the level manager into PrepareLevel with level config 130050001.
 * Once the win-or-lose logic exists, it kills monsters 201 and 202 and runs a callback that writes
 * the fight's figures into the shared CombatData. Only after that does it ask for the win panel,
 * so the panel reads those figures. The later tests clear the world and build single components on
 * bare GameObjects, then step frames. The static constructor loads the table rows that the XP bar
 * and story-effect tests use.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class CombatScreenTests
{
    static CombatScreenTests()
    {
        // The XP bar test reads 1000 for level 10 and 1500 for level 12 from these rows: 250/1000
        // gives 0.25 and 750/1500 gives 0.5.
        TestData.Table("ActorExp", "110000010\t1000", "110000011\t1200", "110000012\t1500");
        // Effect 700001 names the "levelup" prefab, so playing it by number spawns the same
        // "levelup(Clone)" as playing it by name.
        TestData.Table("StoryEffect", "700001\tlevelup");
    }

    private static CombatData Combat { get { return Singleton<DataCenter>.Ins.m_CombatData; } }

    private static RoleData Hero(int heroId, int level, int quality, int star)
    {
        return new RoleData { heroID = heroId, _ConfigId = heroId, _Level = level, _Quality = quality, _EvoloveStar = star };
    }

    private static ActorData Actor(RoleData role, int team, int mark, int damage, int treat)
    {
        return new ActorData(role) { _Team = team, _Mark = new ActorMark(mark), _DamageValue = damage, _TreatValue = treat };
    }

    /// <summary>Records the events the level's logics get, with their uid.</summary>
    private class Recorder : iCombatLogic
    {
        public readonly List<string> Received = new List<string>();

        /// <summary>
        /// Each event is stored as "event uid", for example "Actor_Action_Select 1".
        /// </summary>
        public override bool OnRecvEvent(CombatEvent eventName, int targetid, object data, delEventFinished onfinish = null)
        {
            Received.Add(eventName + " " + targetid);
            return false;
        }
    }

    /// <summary>
    /// Enters a level in the mode with my heroes 1 (quality 3, level 15) and 2, at 2 stars, kills two
    /// monsters and lets the fight's figures be set, then wins it: the win panel is asked for.
    /// </summary>
    private static ArcadeVictoryPanelScript WinLevel(LevelMode mode, System.Action figures)
    {
        TestWorld.Boot();
        PlayerData player = Singleton<DataCenter>.Ins.m_PlayerData;
        // Clearing first leaves heroes 1 and 2 as the only heroes, and both are chosen for the
        // fight.
        player.m_RoleDatas.Clear();
        player.choosedRole.Clear();
        player.m_RoleDatas[1] = Hero(1, 15, 3, 2);
        player.m_RoleDatas[2] = Hero(2, 12, 2, 2);
        player.choosedRole.AddRange(player.m_RoleDatas.Values);
        Combat.m_Mode = mode;
        Dictionary<int, object> data = new Dictionary<int, object>();
        // Key 0 holds the level config and key 1 the ids of the heroes taking part.
        data.Add(0, Singleton<ConfigMG>.Ins.m_LevelTable.GetConfigByKey(130050001));
        data.Add(1, new[] { 1, 2 });
        LevelMG.Ins.SwitchToLevelState(LevelState.PrepareLevel, data);
        TestWorld.RunUntil(() => TestWorld.Find("LevelWinOrLoseLogic") != null);
        // These two deaths make the kill count of 2 that the left item shows.
        CombatSystem.Ins.BroadcastEvent(CombatEvent.Actor_Action_Die, 201, null);
        CombatSystem.Ins.BroadcastEvent(CombatEvent.Actor_Action_Die, 202, null);
        // The figures are set after the deaths and before the win event, so the panel reads them.
        figures();
        CombatSystem.Ins.BroadcastEvent(CombatEvent.UI_Show_Win_Panel, null);
        TestWorld.Frames(1);
        return TestWorld.Find("ArcadeVictoryPanel(Clone)").GetComponent<ArcadeVictoryPanelScript>();
    }

    /// <summary>My two heroes (hero 1 with a scene buff of 80) against the enemy's heroes 3 and 4.</summary>
    private static void Fight()
    {
        Combat.ScoreEarned = 4200;
        // Hero 1's row shows 500, made of 300 damage, 120 healing and the 80 from the scene buff
        // it laid (5001, delivered by uid 1).
        Combat.m_CombatActorDatas[1] = Actor(Singleton<DataCenter>.Ins.m_PlayerData.m_RoleDatas[1], 1, ActorMark.Actor | ActorMark.Major, -300, 120);
        Combat.m_CombatActorDatas[2] = Actor(Singleton<DataCenter>.Ins.m_PlayerData.m_RoleDatas[2], 1, ActorMark.Actor | ActorMark.Major, 800, 0);
        Combat.m_CombatActorDatas[5001] = Actor(new RoleData { heroID = 5001 }, 1, ActorMark.SceneBuff, 80, 0);
        Combat.m_CombatActorDatas[5001]._DelivererId = 1;
        Combat.m_CombatActorDatas[9003] = Actor(Hero(9003, 14, 0, 0), 2, ActorMark.Actor, 650, 0);
        // Config id 3 is what the enemy's row is built from; the uid 9003 is not.
        Combat.m_CombatActorDatas[9003]._OriginDatas._ConfigId = 3;
        // Its row shows 1500: 1400 damage plus 100 healing, with the sign dropped.
        Combat.m_CombatActorDatas[9004] = Actor(Hero(9004, 15, 0, 0), 2, ActorMark.Actor, 1400, -100);
        Combat.m_CombatActorDatas[9004]._OriginDatas._ConfigId = 4;
    }

    private static List<DamageItemLogic> Rows(string list)
    {
        // Rows come back in child order, so they match the order of the asserted figures.
        return TestWorld.Find(list).GetComponentsInChildren<DamageItemLogic>().ToList();
    }

    [Fact]
    public void AWonArcadeLevelShowsItsKillsAndScoreAndAClickAfterTheRightFigureFinishesTheLevel()
    {
        ArcadeVictoryPanelScript panel = WinLevel(LevelMode.Arcade, Fight);
        Assert.Equal("MonsterKilled", panel.leftitem.Icon.spriteName);
        Assert.Equal("ScoreEarned", panel.rightitem.Icon.spriteName);
        // The right-hand figure needs about 21 frames to appear; the next test clicks after 5
        // frames, and the panel stays open.
        TestWorld.Frames(21);
        Assert.Equal("2", panel.leftitem.NumLabel.text);
        Assert.Equal("4200", panel.rightitem.NumLabel.text);
        Assert.True(TestWorld.Click("ArcadeVictoryPanel(Clone)"));
        Assert.Null(TestWorld.Find("ArcadeVictoryPanel(Clone)"));
        // A click once the figure is shown ends the combat and removes the win-or-lose logic along
        // with the panel.
        Assert.True(Combat.isEnd);
        Assert.Null(TestWorld.Find("LevelWinOrLoseLogic"));
    }

    [Fact]
    public void AClickBeforeTheRightFigureIsShownStaysOnThePanel()
    {
        WinLevel(LevelMode.Arcade, Fight);
        TestWorld.Frames(5);
        Assert.True(TestWorld.Click("ArcadeVictoryPanel(Clone)"));
        Assert.NotNull(TestWorld.Find("ArcadeVictoryPanel(Clone)"));
        Assert.False(Combat.isEnd);
    }

    [Fact]
    public void TheGoblinChallengeShowsItsGoldAndTheGiantChallengeItsExpAndTheHeroesLevelUps()
    {
        ArcadeVictoryPanelScript panel = WinLevel(LevelMode.GoblinChallenge, () =>
        {
            Combat.rewardItem.Clear();
            // The single reward of item 100001 × 350 is what the goblin panel shows as gold.
            Combat.rewardItem.Add(new Cmd.EmailItem_Response { templateidx = 100001, itemnum = 350 });
        });
        TestWorld.Frames(21);
        Assert.Equal("GoldEarned", panel.rightitem.Icon.spriteName);
        Assert.Equal("350", panel.rightitem.NumLabel.text);

        List<string> levelUps = new List<string>();
        Callback<int, int, int> listener = (hero, level, exp) => levelUps.Add(hero + ":" + level + ":" + exp);
        panel = WinLevel(LevelMode.GiantChallenge, () =>
        {
            // The listener is added inside the callback, so it is in place after the boot that the
            // second WinLevel runs.
            Singleton<NotificationMG>.Ins.AddListener(AllEvent.Role_LevelUp, listener);
            Combat.expBossChallange = 900;
            Combat.m_CombatActorDatas[1]._TargetLevel = 16;
            Combat.m_CombatActorDatas[1]._TargetExp = 40;
            Combat.m_CombatActorDatas[2]._TargetLevel = 12;
            Combat.m_CombatActorDatas[2]._TargetExp = 700;
        });
        TestWorld.Frames(21);
        Assert.Equal("ExpEarned", panel.rightitem.Icon.spriteName);
        Assert.Equal("900", panel.rightitem.NumLabel.text);
        // Hero 2 is reported too, even though it stays at level 12 and gains only exp.
        Assert.Equal(new[] { "1:16:40", "2:12:700" }, levelUps);
    }

    [Fact]
    public void TheDamageButtonListsBothSidesHeroesWithTheirDamageAndHealingAndBackClosesIt()
    {
        WinLevel(LevelMode.Arcade, Fight);
        Assert.True(TestWorld.Click("DamageDetailBtn"));
        List<DamageItemLogic> mine = Rows("MyHeroDamageDragPanel");
        Assert.Equal(new[] { "500", "800" }, mine.Select(r => r.DamageLabel.text));
        Assert.Equal("[0070DD]Hero_ZS_Name[-]", mine[0].HeroIcon.HeroNameLabel.text);
        Assert.Equal("15", mine[0].HeroIcon.HeroDegreeLabel.text);
        // Two active stars match hero 1's star rating of 2.
        Assert.Equal(2, mine[0].HeroIcon.m_goStarList.Count(s => s.gameObject.activeSelf));
        Assert.False(mine[0].HeroIcon.GetComponent<BoxCollider>().enabled);
        List<DamageItemLogic> enemy = Rows("EnemyHeroDamageDragPanel");
        Assert.Equal(new[] { "650", "1500" }, enemy.Select(r => r.DamageLabel.text));
        // Enemy bars use their own sprite, so the two sides look different.
        Assert.Equal("Progress _02", enemy[0].DamageProgressBar.foreground.GetComponent<UISprite>().spriteName);

        Assert.True(TestWorld.Click("BackBtn"));
        Assert.Null(TestWorld.Find("LevelDamagePanel(Clone)"));
        Assert.NotNull(TestWorld.Find("ArcadeVictoryPanel(Clone)"));
    }

    [Fact]
    public void TheBarsAreScaledToTheLargestFigureOfBothSidesAndAllNoughtsLeaveThemEmpty()
    {
        WinLevel(LevelMode.Arcade, Fight);
        TestWorld.Click("DamageDetailBtn");
        // Every bar is divided by the largest figure on either side, 1500: 500/1500, 800/1500,
        // 650/1500 and 1500/1500 = 1.
        Assert.Equal(new[] { 500f / 1500, 800f / 1500 }, Rows("MyHeroDamageDragPanel").Select(r => r.DamageProgressBar.sliderValue));
        Assert.Equal(new[] { 650f / 1500, 1f }, Rows("EnemyHeroDamageDragPanel").Select(r => r.DamageProgressBar.sliderValue));

        WinLevel(LevelMode.Arcade, () =>
        {
            Fight();
            foreach (ActorData actor in Combat.m_CombatActorDatas.Values)
                actor._DamageValue = actor._TreatValue = 0;
        });
        TestWorld.Click("DamageDetailBtn");
        // With every figure at 0, the bars show 0 rather than the result of dividing by a zero
        // maximum.
        Assert.Equal(new[] { 0f, 0f }, Rows("MyHeroDamageDragPanel").Select(r => r.DamageProgressBar.sliderValue));
    }

    [Fact]
    public void ASceneBuffsDamageGoesToTheHeroThatLaidItOnItsSideOnly()
    {
        WinLevel(LevelMode.Arcade, () =>
        {
            Fight();
            Combat.m_CombatActorDatas[5002] = Actor(new RoleData { heroID = 5002 }, 2, ActorMark.SceneBuff, 200, 0);
            // Buff 5002 is on team 2 and was laid by 9003, so its 200 raises 650 to 850.
            Combat.m_CombatActorDatas[5002]._DelivererId = 9003;
            Combat.m_CombatActorDatas[5003] = Actor(new RoleData { heroID = 5003 }, 1, ActorMark.SceneBuff, 900, 0);
            // Buff 5003 names 9004, but it is on team 1, so it adds to no row: 9004 stays at 1500
            // and my rows are unchanged.
            Combat.m_CombatActorDatas[5003]._DelivererId = 9004;
        });
        TestWorld.Click("DamageDetailBtn");
        Assert.Equal(new[] { "500", "800" }, Rows("MyHeroDamageDragPanel").Select(r => r.DamageLabel.text));
        Assert.Equal(new[] { "850", "1500" }, Rows("EnemyHeroDamageDragPanel").Select(r => r.DamageLabel.text));
    }

    [Fact]
    public void AStoryEffectStaysSixtySecondsAndANamedOneItsOwnLife()
    {
        TestWorld.Clear();
        new GameObject("LevelEffectManager").AddComponent<LevelEffectManager>();
        // A frame passes so the manager has set up Ins before it is used.
        TestWorld.Frames(1);
        LevelEffectManager.Ins.PlayEffect(700001, new Vector3(10, 20, 0));
        LevelEffectManager.Ins.PlayEffect("levelup", new Vector3(-5, 0, 0), 2f);
        Assert.Equal(new[] { -5f, 10f }, Effects().Select(e => e.transform.position.x).OrderBy(x => x));
        // The frame counts here imply steps of about 0.05 s: 41 frames outlast the 2 s effect,
        // 1191 fall short of 60 s, and 1211 pass it.
        TestWorld.Frames(41);
        Assert.Equal(new[] { new Vector3(10, 20, 0) }, Effects().Select(e => e.transform.position));
        TestWorld.Frames(1150);
        Assert.Single(Effects());
        TestWorld.Frames(20);
        Assert.Empty(Effects());
    }

    private static List<GameObject> Effects()
    {
        // Spawned effects sit at the scene root under the prefab's clone name.
        return PlayerLoop.Roots().Where(go => go.name == "levelup(Clone)").ToList();
    }

    [Fact]
    public void TheCoverFlashesAtFullAlphaAndFadesOutOverASecond()
    {
        TestWorld.Clear();
        GameObject cover = new GameObject("CombatCover");
        UIPanel panel = new GameObject("Panel").AddComponent<UIPanel>();
        // The panel is a child of the cover before the script is added, so the script can find it.
        panel.transform.parent = cover.transform;
        cover.AddComponent<CombatCoverScript>();
        Assert.Equal(0f, panel.alpha);
        Singleton<NotificationMG>.Ins.Broadcast(AllEvent.Level_Combat_Cover);
        Assert.Equal(1f, panel.alpha);
        TestWorld.Frames(10);
        // Halfway through the one-second fade, alpha is about 0.5.
        Assert.InRange(panel.alpha, 0.45f, 0.55f);
        TestWorld.Frames(11);
        Assert.Equal(0f, panel.alpha);
    }

    [Fact]
    public void TheSkillLabelShowsTheSkillsNameFadesInHoldsFadesOutAndGoes()
    {
        TestWorld.Clear();
        ActorSkillLabelScript script = new GameObject("ActorSkillLabel").AddComponent<ActorSkillLabelScript>();
        script.SkillLabel = new GameObject("SkillLabel").AddComponent<UILabel>();
        script.SkillLabel.transform.parent = script.transform;
        float start = Time.time;
        script.SetData(1, 402);
        Assert.Equal("Skill_Fireball", script.SkillLabel.text);
        // The text is set at once while the label starts fully transparent, then fades in over 6
        // frames, holds, fades out and is destroyed.
        Assert.Equal(0f, script.SkillLabel.alpha);
        TestWorld.Frames(6);
        Assert.Equal(1f, script.SkillLabel.alpha);
        TestWorld.Frames(12);
        Assert.Equal(1f, script.SkillLabel.alpha);
        TestWorld.Frames(6);
        Assert.InRange(script.SkillLabel.alpha, 0.4f, 0.9f);
        // Unity's overloaded null test turns true once the label object has been destroyed.
        TestWorld.RunUntil(() => script == null, 20);
        Assert.InRange(Time.time - start, 1.45f, 1.65f);
    }

    [Fact]
    public void TheXpBarFillsOncePerLevelGainedThenGivesTheRoleItsLevelAndExpAndHides()
    {
        TestWorld.Clear();
        Recorder logic = new GameObject("Logic").AddComponent<Recorder>();
        RoleData role = Hero(1, 10, 3, 2);
        // 250 out of level 10's 1000 gives the starting 0.25, which the foreground's x scale of 25
        // also reflects.
        role.exptub = 250;
        GameObject hero = new GameObject("Hero1");
        hero.transform.position = new Vector3(100, 50, 0);
        // Two levels are gained, from 10 to 12, so the bar fills twice before it settles at 750 of
        // 1500.
        ActorData actor = new ActorData(role) { _Transform = hero.transform, _TargetLevel = 12, _TargetExp = 750, _expToAdd = 3000 };
        Combat.m_CombatActorDatas.Clear();
        Combat.m_CombatActorDatas[1] = actor;
        GameObject bar = new GameObject("ActorExpBar");
        ActorExpBarScript script = bar.AddComponent<ActorExpBarScript>();
        script.actorExpSlider = new GameObject("Slider").AddComponent<UISlider>();
        script.initExpForeground = new GameObject("Foreground").AddComponent<UISprite>();
        script.xpLabel = new GameObject("XpLabel").AddComponent<UILabel>();
        foreach (Component part in new Component[] { script.actorExpSlider, script.initExpForeground, script.xpLabel })
            part.transform.parent = bar.transform;

        script.updateExp(actor);
        Assert.Equal("XP + 3000", script.xpLabel.text);
        Assert.Equal(0.25f, script.actorExpSlider.sliderValue);
        Assert.Equal(25f, script.initExpForeground.transform.localScale.x);
        TestWorld.Frames(16);
        // Each full fill sends Actor_Action_Select for uid 1 to the level's logics and hides the
        // marker for the starting exp.
        Assert.Equal(new[] { "Actor_Action_Select 1" }, logic.Received);
        Assert.False(script.initExpForeground.gameObject.activeSelf);
        TestWorld.Frames(20);
        Assert.Equal(new[] { "Actor_Action_Select 1", "Actor_Action_Select 1" }, logic.Received);
        Assert.Equal(2, hero.transform.childCount);
        // Each level gained puts a child on the hero at its position, moved to z -1.
        Assert.Equal(new Vector3(100, 50, -1), hero.transform.GetChild(0).position);
        TestWorld.Frames(11);
        Assert.Equal(0.5f, script.actorExpSlider.sliderValue);
        // Only when the bar settles does the role itself take level 12 and 750 exp, and no third
        // select is sent.
        Assert.Equal(12, role._Level);
        Assert.Equal(750, role.exptub);
        Assert.Equal(2, logic.Received.Count);
        TestWorld.Frames(15);
        Assert.True(bar.activeSelf);
        TestWorld.RunUntil(() => !bar.activeSelf, 10);
        // The bar stays up for a while, then hides and tells the logics with UI_Finish_Exp_Bar for
        // uid 1.
        Assert.Equal("UI_Finish_Exp_Bar 1", logic.Received.Last());
    }

    [Fact]
    public void TheCutscenesEventsShowItsLinesOneByOneAndItsCameraFitsTheScreen()
    {
        TestWorld.Clear();
        GameObject subtitle = new GameObject("SubTitle");
        UILabel label = subtitle.AddComponent<UILabel>();
        subtitle.AddComponent<CutSceneSubTitle>();
        // SendMessage calls the subtitle's method by name, the same way an animation event would.
        subtitle.SendMessage("ShowText1");
        Assert.Equal("布兰纪二一三年", label.text);
        subtitle.SendMessage("ShowText11");
        Assert.Equal("灾祸之子阿卡斯率魔军远征布兰大陆。", label.text);
        GameObject camera = new GameObject("CutSceneCamera");
        camera.transform.localScale = new Vector3(2, 2, 2);
        camera.AddComponent<CutSceneCameraControl>();
        TestWorld.Frames(1);
        // One frame after it starts, the camera control has set the scale of 2 back to 1 for the
        // test screen.
        Assert.Equal(new Vector3(1, 1, 1), camera.transform.localScale);
    }
}
