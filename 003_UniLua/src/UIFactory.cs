/*
 * Keeps one persistent UiFactory component that maps each UiPrefabName value to a prefab path
 * string and asks UIMG to show or hide the window for that path. InitPrefabPath fills the path
 * table and has to run before any Show method, because each Show looks the path up by the enum's
 * integer value. Every Show variant optionally plays a click sound, shows the window through UIMG,
 * positions it, records it in cachePrefab under its enum value and broadcasts
 * UiFactory_Displayed_Prefab. UnshowUI removes the matching cache entry, broadcasts
 * UiFactory_Destroyed_Prefab and hides the window. JumpToUI waits a delay, then sends a JumpToUI
 * message to whichever instance the cache holds for that enum value.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 窗口、UI工厂
/// </summary>
public class UiFactory : MonoBehaviour
{

#region 单例

    /// <summary>
    /// 缓存prefab路径
    /// </summary>
    private string[] UiPrefbBox=new string[(int)UiPrefabName.count];

    /// <summary>
    /// In this class _ins is assigned only by the Ins getter, so the first access creates the
    /// component and every later access returns that same one.
    /// </summary>
    private static UiFactory _ins = null;
    public static UiFactory Ins
    {
        get
        {
            // Unity overrides == for its objects, so a component that has been destroyed also
            // counts as null here, and a fresh GameObject and component are then created.
            if (_ins == null)
            {
                // 从场景中动态创建游戏脚本
                GameObject go = new GameObject("UIFactory");
                // 在加载新场景时不会删除此游戏对象
                DontDestroyOnLoad(go);

                // AddComponent runs the field initializers, so UiPrefbBox and cachePrefab exist,
                // but every path in the table stays null until InitPrefabPath is called.
                _ins = go.AddComponent<UiFactory>();
            }

            return _ins;
        }
    }

#endregion

    /// <summary>
    /// 初始化物体路径
    /// </summary>
    public void InitPrefabPath()
    {
        //-----------------登录面板
        //登录界面
        UiPrefbBox[0] = "Prefab/UI/LoginPanel/LoginPanel";
        // Each index is the integer value of a UiPrefabName member, and the table is not filled in
        // numeric order. Any index not assigned here stays null, and the Show methods would pass
        // that null path on to UIMG.
        UiPrefbBox[1] = "Prefab/UI/LoginPanel/RegPanel";
        UiPrefbBox[2] = "Prefab/UI/LoginPanel/StartGamePanel";
        UiPrefbBox[3] = "Prefab/UI/LoginPanel/FirstLoginPanel";
        UiPrefbBox[4] = "Prefab/UI/LoginPanel/VisitorLoginPanel";
        UiPrefbBox[5] = "Prefab/UI/LoginPanel/AccountLoginPanel";
        UiPrefbBox[6] = "Prefab/UI/LoginPanel/NewMainLoginPanel";
        UiPrefbBox[7] = "Prefab/UI/LoginPanel/BindingPanel";
        UiPrefbBox[8] = "Prefab/UI/LoginPanel/SrvSelectPanel";
        UiPrefbBox[9] = "Prefab/UI/LoginPanel/RoleCreate";
        UiPrefbBox[10] = "Prefab/UI/LoginPanel/RoleSelectPanel";
        UiPrefbBox[11] = "Prefab/UI/LoginPanel/LoginErrorNotice";
        UiPrefbBox[13] = "Prefab/UI/LoginPanel/WaitProBar";
        UiPrefbBox[31] = "Prefab/UI/LoginPanel/Item";
        UiPrefbBox[30] = "Prefab/UI/LoginPanel/ScrollView";

        //加载界面
        UiPrefbBox[12] = "Prefab/UI/LoadPanel/LoadingPanel";
        UiPrefbBox[14] = "Prefab/UI/LoginPanel/CreateRoleSuccessAward";
        
        //---------------------英雄面板
        UiPrefbBox[15] = "Prefab/UI/RolePanel/RolePanel";
        UiPrefbBox[17] = "Prefab/UI/HeroShop/HeroShopOnePanel";
        UiPrefbBox[18] = "Prefab/UI/RolePanel/StarEvolve";
        UiPrefbBox[19] = "Prefab/UI/RolePanel/UpQualityPanel";
        UiPrefbBox[20] = "Prefab/UI/RolePanel/EditRoleQueue";
        UiPrefbBox[21] = "Prefab/UI/RolePanel/ItemStaticsInfo";
        UiPrefbBox[22] = "Prefab/UI/RolePanel/ItemAttributesItem";
        UiPrefbBox[23] = "Prefab/UI/RolePanel/ItemAttributesWithHole";
        UiPrefbBox[24] = "Prefab/UI/RolePanel/SkillSlotShine";

        UiPrefbBox[25] = "Prefab/UI/RolePanel/BuyAndSellBoxSecondConfirm";
        UiPrefbBox[26] = "Prefab/UI/RolePanel/BagPanel1";
        UiPrefbBox[16] = "Prefab/UI/RolePanel/AttackDeffendDesc";

        UiPrefbBox[27] = "Prefab/UI/RolePanel/RoleEvolvePreviewPanel";
        UiPrefbBox[28] = "Prefab/UI/RolePanel/RoleEvolveSuccessPanel";
        UiPrefbBox[29] = "Prefab/UI/RolePanel/HeroCardPanel";

        UiPrefbBox[176] = "Prefab/UI/RolePanel/CombinePanel";
        UiPrefbBox[183] = "Prefab/UI/RolePanel/RoleAttriInfoDesc";
        UiPrefbBox[186] = "Prefab/UI/MercenaryGroup/ChangeRoleNamePanel";
        UiPrefbBox[187] = "Prefab/UI/MercenaryGroup/ReheadIconPanel";

        //-------------------主界面
        UiPrefbBox[32] = "Prefab/UI/MainScenePanel/MainScene";
        UiPrefbBox[33] = "Prefab/UI/Activity/AnnouncementPanel";

        //-------------------商店面板(市场)
        UiPrefbBox[34] = "Prefab/UI/MarketPanel/MarketPanel";
        UiPrefbBox[35] = "Prefab/UI/MarketPanel/MaoxianGonghuiPanel";
        // Index 36 holds the same path as index 17, so both enum values open the same prefab, but
        // they are cached under separate keys in cachePrefab.
        UiPrefbBox[36] = "Prefab/UI/HeroShop/HeroShopOnePanel";

        
        UiPrefbBox[37] = "Prefab/UI/MarketPanel/BlacksmithRolePanel";
        UiPrefbBox[38] = "Prefab/UI/MarketPanel/ChatPanelPro";

        UiPrefbBox[40] = "Prefab/UI/MarketPanel/ChatContactPanel";
        UiPrefbBox[41] = "Prefab/UI/MarketPanel/StorePanel";
        UiPrefbBox[184] = "Prefab/UI/MarketPanel/MainStorePanel";
        UiPrefbBox[185] = "Prefab/UI/MarketPanel/GarbageSellPanel";
        UiPrefbBox[189] = "Prefab/UI/MarketPanel/ShowChatRoleInfoPanel";
        UiPrefbBox[190] = "Prefab/UI/RolePanel/NormalTipsPanel";

        //-------------------工会
        UiPrefbBox[42] = "Prefab/UI/Guild/GuildMainPanel";
        UiPrefbBox[44] = "Prefab/UI/Guild/GuildStorePanel";
        UiPrefbBox[45] = "Prefab/UI/Guild/GuildDonatePanel";
        UiPrefbBox[43] = "Prefab/UI/Guild/GuildRankingPanel";

        UiPrefbBox[46] = "Prefab/UI/Guild/GuildHallPanel";
        UiPrefbBox[47] = "Prefab/UI/Guild/GuildPresentPanel";

        UiPrefbBox[48] = "Prefab/UI/Guild/GuildInstancePanel";
        UiPrefbBox[51] = "Prefab/UI/Guild/GuildPowerPanel";
        UiPrefbBox[52] = "Prefab/UI/Guild/GuildPostOfferPanel";
        UiPrefbBox[53] = "Prefab/UI/Guild/GuildRulePanel";

        UiPrefbBox[54] = "Prefab/UI/Guild/GuildBossPanel";
        UiPrefbBox[55] = "Prefab/UI/Guild/GuildBossDamageRewardPanel";
        UiPrefbBox[56] = "Prefab/UI/Guild/GuildBossDamageRankPanel";
        UiPrefbBox[57] = "Prefab/UI/Guild/GuildCreateSuccessPanel";
        UiPrefbBox[58] = "Prefab/UI/Guild/GuildBossRulePanel";

        UiPrefbBox[59] = "Prefab/UI/Guild/GuildContributionRewardPanel";

        UiPrefbBox[39] = "Prefab/UI/MarketPanel/ShowItemPanel";

        UiPrefbBox[49] = "Prefab/UI/Guild/CreateGuildPanel";
        UiPrefbBox[50] = "Prefab/UI/Guild/GuildDetailPanel";

        // Not every path sits under Prefab/UI. This one and index 128 use other folders, and UIMG
        // receives them exactly as written.
        UiPrefbBox[60] = "Level/SceneCover";

        UiPrefbBox[61] = "Prefab/UI/BenefitActivity/BenefitActivityPanel";
        UiPrefbBox[62] = "Prefab/UI/BenefitActivity/RunningdaysLogin";
        UiPrefbBox[63] = "Prefab/UI/BenefitActivity/OnlineAward";
        UiPrefbBox[64] = "Prefab/UI/BenefitActivity/LotteryPanel";


        UiPrefbBox[65] = "Prefab/UI/Transfer/TransferRoleSelectPanel";
        UiPrefbBox[66] = "Prefab/UI/Transfer/TransferDetailPanel";

        UiPrefbBox[67] = "Prefab/UI/MarketPanel/JewelShopPanel";

        //-------------------好友聊天
        UiPrefbBox[68] = "Prefab/UI/FriendPanel/FriendPanel";
        UiPrefbBox[69] = "Prefab/UI/FriendPanel/FriendAddPanel";
        UiPrefbBox[70] = "Prefab/UI/FriendPanel/FriendItem";
        UiPrefbBox[71] = "Prefab/UI/FriendPanel/FriendAddItem";

        UiPrefbBox[72] = "Prefab/UI/FriendPanel/FriendReportPanel";

        UiPrefbBox[73] = "Prefab/UI/FriendPanel/FriendRulePanel";

        UiPrefbBox[74] = "Prefab/UI/FriendPanel/FriendInvitePanel";

        //-------------------锻造坊
        UiPrefbBox[75] = "Prefab/UI/MarketPanel/EquipWorkshopPanel";

        //-------------------活动面板
        UiPrefbBox[76] = "Prefab/UI/RolePanel/TeamInforPanel";

          //-------------------战斗界面
        UiPrefbBox[77] = "Prefab/UI/Combat/CombatPausePanel";

        UiPrefbBox[79] = "Prefab/UI/LevelUIs/LevelLose/LevelLosePanel";
        UiPrefbBox[80] = "Prefab/UI/LevelUIs/LevelVictory/LevelVictoryPanelV2";
        UiPrefbBox[81] = "Prefab/UI/LevelUIs/LevelReward/LevelRewardPanel";
        UiPrefbBox[82] = "Prefab/UI/LevelUIs/LevelVictory/LevelDamagePanel";

      // 确认消息提示 退出
        UiPrefbBox[83] = "Prefab/UI/MsgPanel/MsgPanel";
        UiPrefbBox[84] = "Prefab/UI/MsgPanel/GameQuitPanel";



        //关卡系统
        UiPrefbBox[78] = "Prefab/UI/LevelUIs/Levels/LevelPanel";
        UiPrefbBox[85] = "Prefab/UI/LevelUIs/Levels/LevelInforPanel";
        //打开层数解锁提示界面
        UiPrefbBox[87] = "Prefab/UI/LevelUIs/Levels/LevelFloorUnlockedInformPanel";
        UiPrefbBox[88] = "Prefab/UI/LevelUIs/Levels/NewLevelFloorUnlockedInformPanel";
        UiPrefbBox[86] = "Prefab/UI/LevelUIs/Levels/LevelFloorIntroPanel";
        UiPrefbBox[89] = "Prefab/UI/LevelUIs/LevelFloorStarReward/LevelFloorRewardPanel";
        UiPrefbBox[90] = "Prefab/UI/LevelUIs/Levels/LevelMopupProgressPanel";
 
        //--------------------------------街机系统start----------------------
        UiPrefbBox[91] = "Prefab/UI/Arcade/ArcadePanel";
        UiPrefbBox[92] = "Prefab/UI/Arcade/ArcadeVictoryPanel";
        UiPrefbBox[93] = "Prefab/UI/Arcade/ArcadeRewardDescPanel";
        UiPrefbBox[94] = "Prefab/UI/Arcade/ArcadeRankPanel";
        UiPrefbBox[95] = "Prefab/UI/Arcade/ArcadeResultCalculatePanel";
        UiPrefbBox[96] = "Prefab/UI/Arcade/ArcadeMopupRewardPanel";
        UiPrefbBox[97] = "Prefab/UI/Arcade/ArcadeRulePanel";
        
        UiPrefbBox[98] = "Prefab/UI/Arcade/ArcadeStorePanel";
        //------单挑结果

        UiPrefbBox[99] = "Prefab/UI/Arena/ArenaCombatResultPanel";
        UiPrefbBox[100] = "Prefab/UI/Arena/ArenaFinalResultPanel";

        UiPrefbBox[101] = "Prefab/UI/Mail/MailPanel";
        UiPrefbBox[102] = "Prefab/UI/Mail/MailLogItem";
        UiPrefbBox[103] = "Prefab/UI/Mail/MailAwardItem";

        UiPrefbBox[104] = "Prefab/UI/AbyssMine/AbyssMine";

        UiPrefbBox[105] = "Prefab/UI/Award/AwardItem";
        UiPrefbBox[106] = "Prefab/UI/Award/AwardPopBox";
        UiPrefbBox[109] = "Prefab/UI/Award/OpenChestPanel";

       
        //--------------------------------街机系统end----------------------
        UiPrefbBox[110] = "Prefab/UI/RolePanel/OpenSkillPanel";

        UiPrefbBox[107] = "Prefab/UI/SetPanel/SetPanel";
        UiPrefbBox[108] = "Prefab/UI/SetPanel/BugCommitBox";
        
        UiPrefbBox[111] = "Prefab/UI/Achievement/AchievementPanel";
        UiPrefbBox[112] = "Prefab/UI/Achievement/AchievementPopBox";

        UiPrefbBox[113] = "Prefab/UI/Charge/ChargePanel";
        UiPrefbBox[114] = "Prefab/UI/Tutorial/RoleSelectPanel";
        UiPrefbBox[115] = "Prefab/UI/Tutorial/TutoDialogPanel";
        UiPrefbBox[116] = "Prefab/UI/Tutorial/TutoMsgPanel";
        UiPrefbBox[117] = "Prefab/UI/Tutorial/TutoPanel";
        UiPrefbBox[118] = "Prefab/UI/Tutorial/TutoSkipPanel";
        UiPrefbBox[119] = "Prefab/UI/Charge/VIPPanel";
        UiPrefbBox[120] = "Prefab/UI/Charge/EnergyChargePabel";
        UiPrefbBox[121] = "Prefab/UI/Charge/EnergyMenuPanel";

        UiPrefbBox[122] = "Prefab/UI/Maze/MazePanel";
        UiPrefbBox[123] = "Prefab/UI/Maze/MazeChildPanel";


        UiPrefbBox[124] = "Prefab/UI/WorldBoss/WorldBossPanel";
        UiPrefbBox[125] = "Prefab/UI/WorldBoss/WorldBossRankingPanel";
        UiPrefbBox[126] = "Prefab/UI/WorldBoss/WorldBossResultCalculatePanel";

        UiPrefbBox[127] = "Prefab/UI/Ranking/RankingPanel";
        UiPrefbBox[128] = "Prefab/Sequence/Tuto";

        UiPrefbBox[130] = "Prefab/UI/LevelUIs/LevelInfo/LevelCDTimer";
        UiPrefbBox[131] = "Prefab/UI/Quest/QuestPanel";

        UiPrefbBox[132] = "Prefab/UI/Quest/QuestAchievePanel";

        UiPrefbBox[134] = "Prefab/UI/Challenge/ChallengePanel";
        UiPrefbBox[135] = "Prefab/UI/Challenge/ChallengeLevelCDTimer";
        UiPrefbBox[136] = "Prefab/UI/Challenge/ChallengeRulePanel";
        UiPrefbBox[137] = "Prefab/UI/Challenge/ChallengeWinPanel";
        UiPrefbBox[138] = "Prefab/UI/Challenge/ChallengeLosePanel";
        UiPrefbBox[139] = "Prefab/UI/Challenge/ChallengeAwardRule";
        UiPrefbBox[140] = "Prefab/UI/Challenge/ChallengeStorePanel";

        UiPrefbBox[141] = "Prefab/UI/HeroShop/HeroShopPanel";
        UiPrefbBox[142] = "Prefab/UI/HeroShop/HireHeroSuccess";
        UiPrefbBox[143] = "Prefab/UI/HeroShop/HeroUnlockPopBox";

        UiPrefbBox[144] = "Prefab/UI/MsgPanel/EvSuccessPanel";
        UiPrefbBox[145] = "Prefab/UI/FightingCapacity/FightingCapacity";
        UiPrefbBox[146] = "Prefab/UI/MercenaryGroup/MercenaryGroupLvUp";
        UiPrefbBox[147] = "Prefab/UI/MercenaryGroup/MercenaryInfoPanel";
        UiPrefbBox[148] = "Prefab/UI/NewbieTrainingCamp/NewbieTrainingCampPanel";

        UiPrefbBox[149] = "Prefab/UI/Effect/BlockInputWithPierce";
        UiPrefbBox[150] = "Prefab/UI/Tutorial/TutoArrow";

        UiPrefbBox[151] = "Prefab/UI/GetGoodsWay/GetGoodsWayPanel";
        UiPrefbBox[152] = "Prefab/UI/GetGoodsWay/GetGoodsWayCellPanel";

        UiPrefbBox[153] = "Prefab/UI/PrayerPanel/PrayerPanel";
        UiPrefbBox[154] = "Prefab/UI/PrayerPanel/PrayerAwardPanel";
        UiPrefbBox[155] = "Prefab/UI/PrayerPanel/PrayerHeroSoulPanel";

        UiPrefbBox[156] = "Prefab/UI/Activity/SignInPanel";
        UiPrefbBox[157] = "Prefab/UI/Activity/SignInRulePanel";

        UiPrefbBox[158] = "Prefab/UI/Achievement/SystemOpenedPopBox";
        UiPrefbBox[159] = "Prefab/UI/Achievement/MainTaskPopBox";

        UiPrefbBox[160] = "Prefab/UI/MysteryStore/MysteryStorePanel";
        UiPrefbBox[161] = "Prefab/UI/BenefitActivity/FirstChargeActivityPanel";

        UiPrefbBox[162] = "Prefab/UI/Activity/ActivityNoticePanel";

        UiPrefbBox[163] = "Prefab/UI/DigGoldPanel/DigGoldPanel";
        UiPrefbBox[164] = "Prefab/UI/FinalSkill/FinalSkillPanel";

        UiPrefbBox[165] = "Prefab/UI/Coliseum/ColiseumPanel";
        UiPrefbBox[166] = "Prefab/UI/Coliseum/AttackQueueEditPanel";
        UiPrefbBox[168] = "Prefab/UI/Coliseum/ColisuemStorePanel";
        UiPrefbBox[169] = "Prefab/UI/Coliseum/ColiseumRulePanel";
        UiPrefbBox[167] = "Prefab/UI/Coliseum/DefenseQueueEditPanel";
        UiPrefbBox[170] = "Prefab/UI/Coliseum/LookTargetCoilumeInfoPanel";
        UiPrefbBox[171] = "Prefab/UI/Coliseum/BattleReportPanel";
        UiPrefbBox[172] = "Prefab/UI/Coliseum/ColisuemRankPanel";
        UiPrefbBox[173] = "Prefab/UI/Coliseum/ColiseumEnemyPanel";
        UiPrefbBox[174] = "Prefab/UI/Coliseum/ColiseumChallengeTargetItem";


        UiPrefbBox[175] = "Prefab/UI/HeroShop/HeroExpPanel";

        UiPrefbBox[177] = "Prefab/UI/BenefitActivity/BenefitActivityPanel1";

        //远征
        UiPrefbBox[178] = "Prefab/UI/Yuanzheng/YuanzhengPanel";
        UiPrefbBox[179] = "Prefab/UI/Yuanzheng/YuanzhengRulePanel";
        UiPrefbBox[180] = "Prefab/UI/Yuanzheng/EditYuanzhengRoleQueue";
        UiPrefbBox[181] = "Prefab/UI/Yuanzheng/YuanzhengChestPanel";
        UiPrefbBox[182] = "Prefab/UI/Yuanzheng/YuanzhengStorePanel";

        // The highest index assigned is 190, which fits the array length of 191, UiPrefabName.count.
        UiPrefbBox[188] = "Prefab/UI/MercenaryGroup/NextOpenSystemPanel";
    }


    /// <summary>
    /// 加载UI界面变量
    /// </summary>
    /// <param name="uiprefab">枚举类型ui界面全局变量</param>
    public void JumpToUI(UiPrefabName uiprefab, object jumpIdentity, float delayTime = 0.7f)
    {
        // Unity's StartCoroutine by method name accepts only one argument, so the target, the
        // identity and the delay are packed into one dictionary and unpacked again in _JumpToUI.
        Dictionary<string, object> pars = new Dictionary<string, object>();
        // The enum is stored as a boxed int, so _JumpToUI must unbox it as int before casting it
        // back to UiPrefabName.
        pars.Add("name", (int)uiprefab);
        pars.Add("identity", jumpIdentity);
        // The "frame" key holds the delay in seconds for WaitForSeconds. The default 0.7 waits 0.7
        // seconds of scaled time, not 0.7 frames.
        pars.Add("frame", delayTime);
        // Because the coroutine is started by name, StopCoroutine("_JumpToUI") can cancel it, and
        // that call stops every jump on this component that has not yet run.
        StartCoroutine("_JumpToUI", pars);
    }

    /// <summary>
    /// Runs as the coroutine started by JumpToUI. Calling it directly only creates the iterator,
    /// and nothing happens until Unity steps through it.
    /// </summary>
    public IEnumerator _JumpToUI(object obj)
    {
        Dictionary<string, object> pars = (Dictionary<string, object>)obj;
        UiPrefabName uiprefab = (UiPrefabName)((int)pars["name"]);
        object jumpIdentity = pars["identity"];
        // The unboxing works only if the stored value is exactly a float, and JumpToUI's float
        // parameter keeps that true.
        float delayTime = (float)pars["frame"];

        // The lookup below runs only after the delay, so it sees only instances that are in
        // cachePrefab by then. This gives a window opened at about the same time a chance to be
        // shown and cached first.
        yield return new WaitForSeconds(delayTime);

        GameObject go;
        // TryGetValue leaves go null when the enum has no cache entry. A cached object that has
        // since been destroyed also equals null under Unity's operator, so both cases reach the
        // error branch.
        cachePrefab.TryGetValue(uiprefab, out go);
        if (go != null)
        {
            // SendMessage calls a method named JumpToUI, with the identity as its argument, on
            // every MonoBehaviour of that GameObject. With the default option, Unity logs an error
            // if no component has such a method.
            go.SendMessage("JumpToUI", jumpIdentity);
        }
        else
        {
            // Nothing is retried. The jump is dropped once this is logged.
            DebugEx.Error("Prefab not found in cache, the prefab's name is " + uiprefab.ToString());
        }
    }


    /// <summary>
    /// 缓存当前窗体
    /// </summary>
    //存储创建的 变量名和克隆体的对应关系
    public Dictionary<UiPrefabName, GameObject> cachePrefab = new Dictionary<UiPrefabName, GameObject>();

    /// <summary>
    /// 显示界面
    /// </summary>
    public GameObject ShowUI(UiPrefabName uiprefabpath, bool bmutex, bool bmodal, Vector3 pos,
		UIEffectType effectType = UIEffectType.None, bool updateZValue = true)
    {
		
        // The sound plays only when an opening effect is requested. Key 330000001 is one fixed
        // sound-table key, used by every show and hide method here.
        if (effectType != UIEffectType.None)
        {
            //播放打开界面音效(按钮的点击音效)
            SoundManager.Ins.PlayAudio(Singleton<ConfigMG>.Ins.m_SoundTable.GetConfigByKey(330000001).SoundPath);
        }

        GameObject go;
        // updateZValue decides which UIMG entry point is used. The false branch ignores bmutex and
        // bmodal entirely.
        if (updateZValue)
        {
			// The enum's integer value indexes UiPrefbBox directly, so a value outside the array
			// length throws IndexOutOfRangeException.
			go= Singleton<UIMG>.Ins.ShowUI(UiPrefbBox[(int)uiprefabpath], bmutex, bmodal, effectType, true);
        }
        else
        {
			go= Singleton<UIMG>.Ins.ShowUIWithoutUpdateZ(UiPrefbBox[(int)uiprefabpath], effectType);
        }
        // The window is positioned only after UIMG has returned it. The shorter overload passes
        // the origin as pos.
        Singleton<UIMG>.Ins.SetUIPosition(go,pos);
        // Only the latest instance per enum value is kept. Showing the same enum value again
        // replaces the entry, and the earlier object can then no longer be found by UnshowUI's
        // reverse lookup or by _JumpToUI.
        if (cachePrefab.ContainsKey(uiprefabpath))
            cachePrefab[uiprefabpath] = go;
        else
            cachePrefab.Add(uiprefabpath, go);
		// The broadcast runs after the cache update, so a listener that reads cachePrefab already
		// sees the new instance for this enum value.
		Singleton<NotificationMG>.Ins.Broadcast<UiPrefabName,GameObject>(AllEvent.UiFactory_Displayed_Prefab,uiprefabpath, go);
		return go;
    }

	/// <summary>
	/// Overload that shows the window at the origin and passes every other argument through
	/// unchanged.
	/// </summary>
	public GameObject ShowUI(UiPrefabName uiprefabpath, bool bmutex, bool bmodal,UIEffectType effectType = UIEffectType.None, bool updateZValue = true)
	{
		return ShowUI(uiprefabpath,bmutex,bmodal,new Vector3(0,0,0),effectType,updateZValue);
	}

    /// <summary>
    /// 模式窗体(非常态显示，非模式)
    /// </summary>
    public GameObject ShowModelessUI(UiPrefabName uiprefabname, bool bmutex, Vector3 pos, UIEffectType effectType = UIEffectType.None)
    {
        if (effectType != UIEffectType.None)
        {
            //播放打开界面音效(按钮的点击音效)
            SoundManager.Ins.PlayAudio(Singleton<ConfigMG>.Ins.m_SoundTable.GetConfigByKey(330000001).SoundPath);
        }


        // Follows the same steps as ShowUI, but goes through UIMG.ShowModelessUI, which takes no
        // modal flag and offers no Z-update choice.
        GameObject go = Singleton<UIMG>.Ins.ShowModelessUI(UiPrefbBox[(int)uiprefabname], bmutex, effectType);
        Singleton<UIMG>.Ins.SetUIPosition(go, pos);
        // ShowUI, ShowModelessUI and ShowModalUI all share cachePrefab. One enum value shown by
        // different methods still has a single entry, which is the most recent one.
        if (cachePrefab.ContainsKey(uiprefabname))
            cachePrefab[uiprefabname] = go;
        else
            cachePrefab.Add(uiprefabname, go);
        Singleton<NotificationMG>.Ins.Broadcast<UiPrefabName, GameObject>(AllEvent.UiFactory_Displayed_Prefab, uiprefabname, go);
        return go;
    }

	/// <summary>
	/// Here bmutex defaults to false, unlike the positioned overload, where the caller must supply
	/// it.
	/// </summary>
	public GameObject ShowModelessUI(UiPrefabName uiprefabname, bool bmutex = false,UIEffectType effectType = UIEffectType.None)
	{
		return ShowModelessUI(uiprefabname,bmutex,new Vector3(0,0,0),effectType);
	}

    /// <summary>
    /// 模式窗体(非常态显示，非模式,顶层不可见)
    /// </summary>
    public GameObject ShowModalUI(UiPrefabName uiprefabname, bool bmutex, Vector3 pos, UIEffectType effectType = UIEffectType.None)
    {
        if (effectType != UIEffectType.None)
        {
            //播放打开界面音效(按钮的点击音效)
            SoundManager.Ins.PlayAudio(Singleton<ConfigMG>.Ins.m_SoundTable.GetConfigByKey(330000001).SoundPath);
        }
		

        // Follows the same flow again, this time through UIMG.ShowModalUI, and leaves it to UIMG
        // to handle the modal window.
        GameObject go =Singleton<UIMG>.Ins.ShowModalUI(UiPrefbBox[(int)uiprefabname], bmutex, effectType);
        Singleton<UIMG>.Ins.SetUIPosition(go, pos);
        if (cachePrefab.ContainsKey(uiprefabname))
            cachePrefab[uiprefabname] = go;
        else
            cachePrefab.Add(uiprefabname, go);
        Singleton<NotificationMG>.Ins.Broadcast<UiPrefabName, GameObject>(AllEvent.UiFactory_Displayed_Prefab, uiprefabname, go);
        return go;
    }

	public GameObject ShowModalUI(UiPrefabName uiprefabname, bool bmutex = false, UIEffectType effectType = UIEffectType.None)
	{
		// Overload that shows at the origin; like the modeless one, it defaults bmutex to false.
		return ShowModalUI(uiprefabname,bmutex,new Vector3(0,0,0),effectType);
	}

	public GameObject ShowUIWithoutUpdateZ(UiPrefabName uiprefabname, UIEffectType effectType = UIEffectType.None)
    {
		// Routes to ShowUI with updateZValue false, so the call reaches UIMG.ShowUIWithoutUpdateZ
		// and the two false flags have no effect. The window is still cached and broadcast like
		// any other shown window.
		return this.ShowUI(uiprefabname,false,false,effectType,false);
    }


    //////////////////////////////////////////////////
    //隐藏界面正常关闭方法
    public void UnshowUI(GameObject uiprefab, UIEffectType effectType = UIEffectType.None)//窗体的枚举操作的是对象
    {
        // When a closing effect is requested, the same click sound as in the show methods plays
        // here.
        if (effectType != UIEffectType.None)
        {
            //播放打开界面音效(按钮的点击音效)
            SoundManager.Ins.PlayAudio(Singleton<ConfigMG>.Ins.m_SoundTable.GetConfigByKey(330000001).SoundPath);
        }

		// cachePrefab is keyed by enum, so finding the key for this window takes a linear scan
		// that compares each cached GameObject with Unity's equality.
		foreach(UiPrefabName prefabname in this.cachePrefab.Keys){
			if(this.cachePrefab[prefabname] == uiprefab){
				// Listeners receive the enum key, not the object. They are told before the entry
				// is removed and before UIMG hides the window.
				Singleton<NotificationMG>.Ins.Broadcast<UiPrefabName>(AllEvent.UiFactory_Destroyed_Prefab, prefabname);
				this.cachePrefab.Remove(prefabname);
				// The break must follow Remove at once, because continuing the foreach after the
				// dictionary has changed would throw InvalidOperationException.
				break;
			}
		}

        // UIMG is asked to hide the object even when no cache entry matched, for example an
        // instance replaced by a later show of the same enum value. In that case no destroyed
        // event is sent.
        Singleton<UIMG>.Ins.UnshowUI(uiprefab, effectType);
    }

}
