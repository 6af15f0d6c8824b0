/*
 * Drives the newbie guide through the game. EnterOnGuide logs in a role whose newbies field picks
 * the guide to run. The tests then click guide pieces and post game and system events. They watch
 * which pieces exist, the player's m_LastNewbies and the CP_SET_NEWBIES requests sent. The level
 * guide tests prepare a level through LevelMG and create the actors and the skill button tree by
 * hand. They then feed combat events through CombatSystem. The last tests cover OnClickRectMG's
 * press callbacks and the timed level talk bubble.
 */
using System.Collections.Generic;
using System.Linq;
using Cmd;
using Net;
using UnityEngine;
using Xunit;

public class GuideTests
{
    /// <summary>
    /// Used as both actor uid and hero config id in the first level. Totem is the uid of the totem
    /// actor.
    /// </summary>
    private const int NiuTou = 100100022;
    private const int BingNv = 100100021;
    private const int Totem = 7;

    private static int Sent(NetProtocol code) { return TestData.Server.Requests.Count(r => r.Key == (ushort)code); }

    /// <summary>
    /// Decodes the newbies value carried by the latest CP_SET_NEWBIES request.
    /// </summary>
    private static int LastNewbies() { return ProtoBuf.SerializerFunc.Deserialize<Count_Request>(TestData.Server.Requests.Last(r => r.Key == (ushort)NetProtocol.CP_SET_NEWBIES).Value).num; }

    private static CombatData Combat { get { return Singleton<DataCenter>.Ins.m_CombatData; } }

    private static bool Shown(string name) { return TestWorld.Find(name) != null; }

    /// <summary>Enters the game as a role on that guide, and waits for the guide's talk when it has one.</summary>
    private static void EnterOnGuide(int guide, string waitFor = "TutoDialogPanel(Clone)")
    {
        // newbies picks the guide the role starts on. A null waitFor skips the wait, for guides
        // that start later on an event.
        TestWorld.EnterGame(new Role_Reponse { rolename = "Aster", newbies = guide });
        if (waitFor != null)
            TestWorld.RunUntil(() => Shown(waitFor));
        TestWorld.Frames(1);
    }

    /// <summary>
    /// An empty combat instance, so tests can place actors by uid and position.
    /// </summary>
    private class Actor : iCombatInstance
    {
    }

    [Fact]
    public void TheShippedGuideShowsItsFirstStepThenItsTalkAndItsEndSendsTheNextGuide()
    {
        EnterOnGuide(1);
        int before = Sent(NetProtocol.CP_SET_NEWBIES);
        Transform scene = UiFactory.Ins.cachePrefab[UiPrefabName.MainScene].transform;
        Transform target = TestWorld.Find("ActivityBtn").transform;
        // Guide 1 scrolls the main scene to x -200 and disables the scene drag while its step
        // runs. The pierce hole is expected at (-200, 0) with size 1 by 1.
        Assert.Equal(-200f, scene.localPosition.x);
        Assert.Equal("Tuto_Talk_1", TestWorld.Label("m_Text"));
        Assert.Contains("m_Text: Tuto_Msg_1", TestWorld.Labels());
        Assert.Equal(-200f, TestWorld.Find("TutoMsgPanel(Clone)").transform.localPosition.y);
        Assert.Equal("Newbie_jump", TestWorld.Label("m_lblBtnText"));
        // The arrow sits 50 to 70 units above the target, and the guide effect is attached to the
        // target too.
        Assert.InRange(target.Find("TutoArrow(Clone)").localPosition.y, 50f, 70f);
        Assert.NotNull(target.Find("effect_xinshouyindao(Clone)"));
        Rect hole = TestWorld.Find("BlockInputWithPierce(Clone)").GetComponent<BlockInputWithPierce>().m_PierceRect;
        Assert.Equal(new[] { -200f, 0f, 1f, 1f }, new[] { hole.x, hole.y, hole.width, hole.height });
        Assert.False(Singleton<GlobalMG>.Ins.m_MainScene.m_SceneBox.enabled);

        // The talk covers the screen; once it is clicked through, the mask takes every press but
        // the target's.
        Assert.False(TestWorld.Click("ActivityBtn"));
        Assert.True(TestWorld.Click("TutoDialogPanel(Clone)"));
        // An object away from the target is used to check that the mask blocks its press.
        GameObject behind = new GameObject("Behind");
        behind.AddComponent<BoxCollider>();
        behind.transform.position = new Vector3(100, 0, 0);
        Assert.False(UICamera.Click(behind));
        Assert.True(TestWorld.Click("ActivityBtn"));
        TestWorld.Frames(1);
        // Clicking the target ends the step. The mask and arrow go, the scene drag comes back and
        // the second talk shows.
        Assert.False(Shown("BlockInputWithPierce(Clone)"));
        Assert.Null(target.Find("TutoArrow(Clone)"));
        Assert.True(Singleton<GlobalMG>.Ins.m_MainScene.m_SceneBox.enabled);
        Assert.Equal("Tuto_Talk_2", TestWorld.Label("m_Text"));

        Assert.True(TestWorld.Click("TutoDialogPanel(Clone)"));
        // Clicking through the last talk ends guide 1. The next guide, 0, is both stored and sent,
        // and the dialog and skip panels close.
        TestWorld.RunUntil(() => Sent(NetProtocol.CP_SET_NEWBIES) > before);
        Assert.Equal(0, LastNewbies());
        Assert.Equal(0, Singleton<DataCenter>.Ins.m_PlayerData.m_LastNewbies);
        Assert.False(Shown("TutoDialogPanel(Clone)"));
        Assert.False(Shown("TutoSkipPanel(Clone)"));
    }

    [Fact]
    public void AGuideWaitsForItsActivationEndsItsStepsOnAnEventAndAtOnceThenStartsTheNextGuide()
    {
        // Guide 2 needs two UpgradeHero events before its message shows; after the first alone,
        // nothing appears within two frames.
        EnterOnGuide(2, null);
        int before = Sent(NetProtocol.CP_SET_NEWBIES);
        EventMG.GameEvent.PostEvent(GameEventType.UpgradeHero, null);
        TestWorld.Frames(2);
        Assert.False(Shown("TutoMsgPanel(Clone)"));
        EventMG.GameEvent.PostEvent(GameEventType.UpgradeHero, null);
        TestWorld.RunUntil(() => Shown("TutoMsgPanel(Clone)"));

        // The step ends on UpgradeEquip. m_LastNewbies becomes 1 at once, then 1 is sent and guide
        // 1's first talk starts.
        EventMG.GameEvent.PostEvent(GameEventType.UpgradeEquip, null);
        Assert.Equal(1, Singleton<DataCenter>.Ins.m_PlayerData.m_LastNewbies);
        TestWorld.RunUntil(() => Sent(NetProtocol.CP_SET_NEWBIES) > before);
        Assert.Equal(1, LastNewbies());
        TestWorld.RunUntil(() => TestWorld.Label("m_Text") == "Tuto_Talk_1");
    }

    [Fact]
    public void TheSkipButtonEndsTheStepAndOnlyItsMainGuide()
    {
        EnterOnGuide(4, "TutoSkipPanel(Clone)");
        int before = Sent(NetProtocol.CP_SET_NEWBIES);
        // Skipping ends guide 4 and moves to guide 1. Exactly one newbies request goes out, even
        // after guide 1 starts.
        Assert.True(TestWorld.Click("TutoSkipPanel(Clone)"));
        Assert.Equal(1, Singleton<DataCenter>.Ins.m_PlayerData.m_LastNewbies);
        TestWorld.RunUntil(() => Sent(NetProtocol.CP_SET_NEWBIES) > before);
        Assert.Equal(1, LastNewbies());
        // Guide 1 runs: its talk comes after the scene's scroll.
        TestWorld.RunUntil(() => TestWorld.Label("m_Text") == "Tuto_Talk_1");
        Assert.Equal(before + 1, Sent(NetProtocol.CP_SET_NEWBIES));
    }

    [Fact]
    public void AStepsPiecesGoWhileAnotherPanelShowsAndComeBackWithItsPanel()
    {
        EnterOnGuide(1);
        // Enabling another panel hides every guide piece and re-enables the scene drag. Returning
        // to the main landscape brings the pieces back with the same talk.
        EventMG.SysEvent.PostEvent(SysEventType.UISys_EnableUI, PanelType.Friend);
        TestWorld.Frames(1);
        foreach (string piece in new[] { "BlockInputWithPierce(Clone)", "TutoDialogPanel(Clone)", "TutoMsgPanel(Clone)", "TutoSkipPanel(Clone)", "TutoArrow(Clone)" })
            Assert.False(Shown(piece), piece);
        Assert.True(Singleton<GlobalMG>.Ins.m_MainScene.m_SceneBox.enabled);

        EventMG.SysEvent.PostEvent(SysEventType.UISys_EnableUI, PanelType.MainLandScape);
        TestWorld.RunUntil(() => Shown("TutoArrow(Clone)"));
        Assert.True(Shown("BlockInputWithPierce(Clone)"));
        Assert.Equal("Tuto_Talk_1", TestWorld.Label("m_Text"));
    }

    [Fact]
    public void AStepThatLocksTheDragAndEndsOnItsTalkLeavesNoListenerForTheNextTalk()
    {
        List<int> finished = new List<int>();
        // Records every sub-guide finish. It is removed in finally so the listener does not
        // outlive the test.
        EventCenterWithFunc<SysEventType>.EventFunc record = id => finished.Add((int)id);
        EventMG.SysEvent.AddFunc(SysEventType.GuideSys_FinishSubGuide, record);
        try
        {
            EnterOnGuide(6);
            // Guide 6 locks the scene drag until its first talk is clicked. The second click ends
            // the step, so exactly sub-guides 601 and 602 finish and the next guide is 0.
            Assert.False(Singleton<GlobalMG>.Ins.m_MainScene.m_SceneBox.enabled);
            Assert.True(TestWorld.Click("TutoDialogPanel(Clone)"));
            Assert.True(Singleton<GlobalMG>.Ins.m_MainScene.m_SceneBox.enabled);
            Assert.Equal("Tuto_Talk_2", TestWorld.Label("m_Text"));
            Assert.True(TestWorld.Click("TutoDialogPanel(Clone)"));
            Assert.Equal(new[] { 601, 602 }, finished);
            Assert.Equal(0, Singleton<DataCenter>.Ins.m_PlayerData.m_LastNewbies);
        }
        finally
        {
            EventMG.SysEvent.DelFunc(SysEventType.GuideSys_FinishSubGuide, record);
        }
    }

    [Fact]
    public void AStepEndedWhileItsTalkIsHiddenTakesNoLaterTalk()
    {
        // The main guide ends while its talk is hidden behind another panel. A later talk-finished
        // broadcast must then reach no sub-guide, so nothing is recorded.
        EnterOnGuide(6);
        EventMG.SysEvent.PostEvent(SysEventType.UISys_EnableUI, PanelType.Friend);
        TestWorld.Frames(1);
        Singleton<GuideMG>.Ins.FinishMainGuide();
        TestWorld.Frames(1);
        List<int> finished = new List<int>();
        EventCenterWithFunc<SysEventType>.EventFunc record = id => finished.Add((int)id);
        EventMG.SysEvent.AddFunc(SysEventType.GuideSys_FinishSubGuide, record);
        Singleton<NotificationMG>.Ins.Broadcast(AllEvent.Tuto_Fini_One_Talk);
        EventMG.SysEvent.DelFunc(SysEventType.GuideSys_FinishSubGuide, record);
        Assert.Empty(finished);
    }

    /// <summary>Enters the level with no team and waits for its logics.</summary>
    private static void EnterLevel(int levelId)
    {
        // Key 0 holds the level config and key 1 an empty team. The level counts as prepared once
        // the LevelWinOrLoseLogic object exists.
        Dictionary<int, object> data = new Dictionary<int, object>();
        data.Add(0, Singleton<ConfigMG>.Ins.m_LevelTable.GetConfigByKey(levelId));
        data.Add(1, new int[0]);
        LevelMG.Ins.SwitchToLevelState(LevelState.PrepareLevel, data);
        TestWorld.RunUntil(() => Shown("LevelWinOrLoseLogic"));
    }

    /// <summary>Enters level 130000002, not yet passed, with the two heroes and the totem the fight would bring.</summary>
    private static LevelGuidLogic EnterFirstLevel()
    {
        EnterLevel(130000002);
        // Only this level, while not yet passed, gets a LevelGuidLogic, as a later test checks.
        TestWorld.RunUntil(() => Shown("LevelGuidLogic"));
        // The first hero stands above the totem's line, the second below.
        foreach (int uid in new[] { NiuTou, BingNv, Totem })
        {
            // Each actor gets an entry in m_CombatActorDatas with one skill cooldown slot. The
            // totem uses config 100000255.
            Actor instance = new GameObject("Actor" + uid).AddComponent<Actor>();
            instance.uid = uid;
            // NiuTou stands at y 100, BingNv at y -100 and the totem at (100, 0).
            instance.transform.position = new Vector3(uid == Totem ? 100 : 0, uid == NiuTou ? 100 : uid == BingNv ? -100 : 0, 0);
            ActorData actor = new ActorData(new RoleData { heroID = uid, _ConfigId = uid == Totem ? 100000255 : uid });
            actor._SkillCDList.Add(new SkillCDData());
            Combat.m_CombatActorDatas[uid] = actor;
        }
        // Builds LeftNode/RoleControllerNodeN/SkillNode/SkillBtnRoot for both nodes under one
        // shared LeftNode; the skill markers are looked up there.
        GameObject controller = new GameObject("RoleControllerUIRoot(Clone)");
        foreach (string node in new[] { "RoleControllerNode1", "RoleControllerNode2" })
        {
            Transform parent = controller.transform;
            foreach (string part in new[] { "LeftNode", node, "SkillNode", "SkillBtnRoot" })
            {
                Transform child = parent.Find(part) ?? new GameObject(part).transform;
                child.parent = parent;
                parent = child;
            }
        }
        return TestWorld.Find("LevelGuidLogic").GetComponent<LevelGuidLogic>();
    }

    /// <summary>
    /// The drag prompt's y shows which hero it points at: above 0 for NiuTou, below 0 for BingNv.
    /// </summary>
    private static float PromptY() { return TestWorld.Find("MoveToPosTuto(Clone)").transform.position.y; }

    private static void ReachTotem(int hero)
    {
        // Reports the hero as reaching the totem through a property-change event on the totem's
        // uid.
        CombatSystem.Ins.BroadcastEvent(CombatEvent.Actor_Data_Property_Change, Totem, new CombatEventData(null, null, hero));
        TestWorld.Frames(2);
    }

    [Fact]
    public void ALevelGuideRunsTheFirstLevelsDragsThenItsSkillCastsAndItsEndFinishesTheMainGuide()
    {
        EnterOnGuide(3, null);
        int before = Sent(NetProtocol.CP_SET_NEWBIES);
        EnterFirstLevel();
        TestWorld.Frames(2);
        Assert.False(Shown("MoveToPosTuto(Clone)"));
        // The drag prompt waits for the level's show-dialog event.
        CombatSystem.Ins.BroadcastEvent(CombatEvent.UI_Show_Dialog, null);
        TestWorld.Frames(1);
        Assert.True(PromptY() > 0);

        // The second hero first does nothing; the first, then the second, end the drags.
        ReachTotem(BingNv);
        Assert.True(PromptY() > 0);
        ReachTotem(NiuTou);
        // After NiuTou arrives, the prompt moves to BingNv. BingNv then ends the drags, adds a
        // skill marker under each node and aims NiuTou at the totem.
        Assert.True(PromptY() < 0);
        ReachTotem(BingNv);
        Assert.False(Shown("MoveToPosTuto(Clone)"));
        Transform left = TestWorld.Find("RoleControllerUIRoot(Clone)").transform.Find("LeftNode");
        Assert.NotNull(left.Find("RoleControllerNode1/SkillNode/SkillBtnRoot/SkillCastTuto1"));
        Assert.NotNull(left.Find("RoleControllerNode2/SkillNode/SkillBtnRoot/SkillCastTuto2"));
        Assert.Equal(Totem, Combat.m_CombatActorDatas[NiuTou]._TargetUID);

        // NiuTou's cast removes its marker while the guide stays at 3. BingNv's cast finishes the
        // main guide, so m_LastNewbies becomes 0 at once and 0 is sent.
        CombatSystem.Ins.BroadcastEvent(CombatEvent.Actor_AI_Cast_Skill, NiuTou);
        TestWorld.Frames(1);
        Assert.Null(left.Find("RoleControllerNode1/SkillNode/SkillBtnRoot/SkillCastTuto1"));
        Assert.Equal(3, Singleton<DataCenter>.Ins.m_PlayerData.m_LastNewbies);
        CombatSystem.Ins.BroadcastEvent(CombatEvent.Actor_AI_Cast_Skill, BingNv);
        Assert.Equal(0, Singleton<DataCenter>.Ins.m_PlayerData.m_LastNewbies);
        TestWorld.RunUntil(() => Sent(NetProtocol.CP_SET_NEWBIES) > before);
        Assert.Equal(0, LastNewbies());
    }

    [Fact]
    public void EachHeroGetsItsOwnSkillMarkerOnceItsSkillIsReadyAndACastWithoutAMarkerStillEndsItsStep()
    {
        EnterOnGuide(3, null);
        EnterFirstLevel();
        CombatSystem.Ins.BroadcastEvent(CombatEvent.UI_Show_Dialog, null);
        TestWorld.Frames(1);
        ReachTotem(NiuTou);
        // With a cooldown of 5 left on NiuTou's skill when BingNv arrives, NiuTou gets no marker
        // and no totem target. Its cast still logs no error, and the guide ends on BingNv's cast.
        Combat.m_CombatActorDatas[NiuTou]._SkillCDList[0].SkillCDCount = 5;
        ReachTotem(BingNv);
        Transform left = TestWorld.Find("RoleControllerUIRoot(Clone)").transform.Find("LeftNode");
        Assert.NotNull(left.Find("RoleControllerNode2/SkillNode/SkillBtnRoot/SkillCastTuto2"));
        Assert.Null(GameObject.Find("SkillCastTuto1"));
        Assert.Equal((0, Totem), (Combat.m_CombatActorDatas[NiuTou]._TargetUID, Combat.m_CombatActorDatas[BingNv]._TargetUID));

        Assert.Empty(TestData.Errors(() => CombatSystem.Ins.BroadcastEvent(CombatEvent.Actor_AI_Cast_Skill, NiuTou)));
        Assert.Equal(3, Singleton<DataCenter>.Ins.m_PlayerData.m_LastNewbies);
        CombatSystem.Ins.BroadcastEvent(CombatEvent.Actor_AI_Cast_Skill, BingNv);
        Assert.Equal(0, Singleton<DataCenter>.Ins.m_PlayerData.m_LastNewbies);
    }

    [Fact]
    public void OnlyTheFirstLevelNotYetPassedGetsTheLevelGuideAndOnlyAWonFinishPassesIt()
    {
        TestWorld.EnterGame();
        // Level 130021001 gets no level guide. Level 130000002 keeps it through a lost finish and
        // loses it once a won finish marks it passed.
        EnterLevel(130021001);
        Assert.False(Shown("LevelGuidLogic"));
        FinishLevel(false);
        EnterLevel(130000002);
        Assert.True(Shown("LevelGuidLogic"));
        FinishLevel(false);
        EnterLevel(130000002);
        Assert.True(Shown("LevelGuidLogic"));
        FinishLevel(true);
        Assert.True(Singleton<DataCenter>.Ins.m_LevelData.levelInfos[130000002].isPassed);
        EnterLevel(130000002);
        Assert.False(Shown("LevelGuidLogic"));
    }

    private static void FinishLevel(bool won)
    {
        // A win is signalled by the win-panel event before the finish state.
        if (won)
            CombatSystem.Ins.BroadcastEvent(CombatEvent.UI_Show_Win_Panel, null);
        LevelMG.Ins.SwitchToLevelState(LevelState.FinishOneLevel, null);
        TestWorld.Frames(1);
    }

    [Fact]
    public void AGuideEndedEarlyByItsEventTakesNoSecondFinishFromItsLevelGuide()
    {
        EnterOnGuide(5, null);
        // The level guide is created while guide 5 runs. Guide 5 ends on UpgradeEquip and moves to
        // 1, so the level guide's later finish callback must leave both the stored guide and the
        // talk unchanged.
        LevelGuidLogic levelGuide = LevelGuidLogic.CreateLevelGuidLogic(Singleton<ConfigMG>.Ins.m_LevelTable.GetConfigByKey(130000002));
        EventMG.GameEvent.PostEvent(GameEventType.UpgradeEquip, null);
        Assert.Equal(1, Singleton<DataCenter>.Ins.m_PlayerData.m_LastNewbies);
        TestWorld.RunUntil(() => TestWorld.Label("m_Text") == "Tuto_Talk_1");

        levelGuide.OnGuidFinishedCallback(null);
        Assert.Equal(1, Singleton<DataCenter>.Ins.m_PlayerData.m_LastNewbies);
        Assert.Equal("Tuto_Talk_1", TestWorld.Label("m_Text"));
    }

    [Fact]
    public void APressCallsBackTheRegisteredObjectsAndTheRectanglesItFallsIn()
    {
        TestWorld.Clear();
        // Init runs before Add. Rect entries fire on presses inside their screen rectangle, and
        // obj entries on presses of their object.
        Singleton<OnClickRectMG>.Ins.Init();
        GameObject inside = new GameObject("Inside");
        inside.AddComponent<BoxCollider>();
        inside.transform.position = new Vector3(-100, 100, 0);
        GameObject outside = new GameObject("Outside");
        outside.AddComponent<BoxCollider>();
        outside.transform.position = new Vector3(200, 100, 0);
        List<string> calls = new List<string>();
        // The screen's top left is (0, 0): (-100, 100) is at (380, 220) from it.
        ClickData rect = new ClickData { _Rect = new Rect(370, 210, 20, 20), _CallBack = o => calls.Add("rect") };
        ClickData obj = new ClickData { _Obj = outside, _CallBack = o => calls.Add("obj") };
        Singleton<OnClickRectMG>.Ins.Add(rect);
        Singleton<OnClickRectMG>.Ins.Add(obj);
        try
        {
            UICamera.Click(inside);
            UICamera.Click(outside);
            Assert.Equal(new[] { "rect", "obj" }, calls);
            // At (-100, 120) the object maps to (380, 200), above the rectangle's 210 to 230, so
            // its press calls nothing. After Del(obj), pressing outside no longer calls back
            // either.
            inside.transform.position = new Vector3(-100, 120, 0);
            UICamera.Click(inside);
            Singleton<OnClickRectMG>.Ins.Del(obj);
            UICamera.Click(outside);
            // A press on no object, outside the rectangle, calls nothing back.
            UICamera.currentTouch = new UICamera.MouseOrTouch { pos = new Vector2(10, 10) };
            UICamera.OnPress();
            Assert.Equal(new[] { "rect", "obj" }, calls);
        }
        finally
        {
            // Removed in finally so the shared manager keeps no callback into this test.
            Singleton<OnClickRectMG>.Ins.Del(rect);
        }
    }

    private static LevelTalkNormalPanelScript Bubble(int dialog)
    {
        // Builds a talk bubble with its panel, label and sprite wired together. dialgid ties the
        // bubble to Dialog_Finish broadcasts.
        GameObject go = new GameObject("Talk" + dialog);
        go.AddComponent<UIPanel>();
        LevelTalkNormalPanelScript talk = go.AddComponent<LevelTalkNormalPanelScript>();
        talk.dialgid = dialog;
        talk.talkText = new GameObject("Text").AddComponent<UILabel>();
        talk.LabelEnlarge = go.AddComponent<LabelLargenSpriteScript>();
        talk.LabelEnlarge.m_Label = talk.talkText;
        talk.LabelEnlarge.m_Sprite = new GameObject("Bubble").AddComponent<UISprite>();
        return talk;
    }

    [Fact]
    public void ATalkBubbleFadesInAndClosesTwoSecondsLaterOrOnItsDialogsFinish()
    {
        TestWorld.Clear();
        LevelTalkNormalPanelScript timed = Bubble(1);
        LevelTalkNormalPanelScript finished = Bubble(2);
        timed.showText("Talk_Hello");
        finished.showText("Talk_Bye");
        Assert.Equal("Talk_Hello", timed.talkText.text);
        // The sprite is scaled to (25, 21, 1) around the text, and the panel starts at alpha 0.3.
        Assert.Equal(new Vector3(25, 21, 1), timed.LabelEnlarge.m_Sprite.transform.localScale);
        Assert.Equal(0.3f, timed.GetComponent<UIPanel>().alpha);

        // Dialog_Finish with 2 closes only the bubble for dialog 2, within one frame.
        Singleton<NotificationMG>.Ins.Broadcast(AllEvent.Dialog_Finish, 2);
        TestWorld.Frames(1);
        Assert.True(finished == null);
        Assert.False(timed == null);
        TestWorld.Frames(2);
        // The fade rises over the next frames and reaches 1 by frame 13. The timed bubble still
        // exists 48 frames after showing and is gone by frame 54.
        Assert.InRange(timed.GetComponent<UIPanel>().alpha, 0.31f, 0.99f);
        TestWorld.Frames(10);
        Assert.Equal(1f, timed.GetComponent<UIPanel>().alpha);
        TestWorld.Frames(35);
        Assert.False(timed == null);
        TestWorld.Frames(6);
        Assert.True(timed == null);
    }
}
