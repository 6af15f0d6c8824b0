/*
 * Keeps the client's shared game state in one singleton that other classes reach through
 * Singleton<DataCenter>.Ins. initialize() creates the sub-objects in a set order. InitRoleReponse
 * then fills the player, hero and level data from the server's role reply and asks the main server
 * for activity and mail data. The choosedRole and enemyPlayer properties route each read and write
 * to whichever mode's data is active, so callers use one name for the team and the opponent
 * whatever started the battle. Many fields are plain containers, and those without initializers
 * stay null until something assigns them.
 */
using System.Collections.Generic;
using Cmd;

public class DataCenter : Singleton<DataCenter>
{

    public GameLoginLogicData mGameLoginLogicData;
    public GameHeroEmployUiData mGameHeroEmployUiData;
    public GameRoleSystemUiData mGameRoleSystemUiData;
    public LocalDataMg mLocalDataMg;
    public int mCanHireHeroNum;

    public int currentAddedHeroNums;
    #region 公共数据

	public PlayerData m_PlayerData;
    public List<ShopHeroData> m_HasShopHerosList;
	public CombatData m_CombatData;
	public LevelData m_LevelData;
	public ChatMsgData m_ChatMsgData;
	public FriendData m_FriendData;
	public BraveMazeData m_BraveMazeData;
    public List<ChargeData> m_ChargeList;
    public List<ChargeFirstData> m_ChargeFirstList;
    #endregion


    #region 任务系统数据
    public QuestRelevantData m_QuestRelevantData;

    public  Dictionary<int, QuestData> m_QuestDatas;


    #endregion
    #region 新手指引

    public MainGuideData m_GuideData;

    #endregion

    #region 公会

    public GuildDataCenter m_GuildData;

    #endregion

    public int RechargeTokenTodayNums;

    /// <summary>
    /// Created together with DataCenter itself, so initialize() does not reset it.
    /// </summary>
    public AbyssMineUiData mAbyssMineUiData = new AbyssMineUiData();

    #region 闯关数据

    public ChallengeData m_ChallengeData;

    #endregion

    #region 新手教学
    public NewbieTrainingLogicData m_NewbieTrainingLogicData;
    #endregion

    public Cmd.SignList                  m_SignListData;                      //签到信息
    public Cmd.MshopData                 m_MshopData;                         //月卡数据
    public List<Cmd.Log_Response>        mLogItemList = new List<Log_Response>();
    public Cmd.AshopData                 m_AshopData;                         //每日优惠
    public List<Cmd.Email_Response>      mEmailItemList = new List<Cmd.Email_Response>();
    public Cmd.RealSkill_List            m_RealSkill_List;                    //绝技
    public ColiseumData                  m_ColiseumData;                      //竞技场记录数据
    public ActivityNoticeDatas           m_ActivityNoticeDatas;
    public MercenaryConfig m_NextOpendSystemData;                             //下个系统开启
    public bool ms_bFirstLoadBlessingData;                                    //是否第一次进入抽福袋界面

    /// <summary>
    /// Fields with initializers, such as this list and m_WorldBossData below, exist as soon as
    /// DataCenter does and keep their contents across calls to initialize().
    /// </summary>
    public List<Cmd.ActivityData> m_EndActivetyDatas = new List<ActivityData>();

    public RankingUiData      mRankingData             = new RankingUiData();     //竞技场排名
    public Dictionary<int, NewActivityConf> m_NewActivityData        = new Dictionary<int, NewActivityConf>();    //活动
    public Dictionary<int, NewActivityState> m_unRewardNewActivityState = new Dictionary<int, NewActivityState>();
    public List<int>                        m_CompleteNewActivity    = new List<int>();                           //完成的活动
    public Dictionary<int, Cmd.BusinessData_Response> m_BusinessDataList = new Dictionary<int, BusinessData_Response>();   //商店

    /// <summary>
    /// 世界boss数据
    /// </summary>
    public WorldBossData m_WorldBossData = new WorldBossData();

    /// <summary>
    /// 远征数据
    /// </summary>
    public YuanzhengData m_YuanzhengData = new YuanzhengData();

	public Dictionary<ClientProtocol.RedPointType, bool> S2CRedPointMap = new Dictionary<ClientProtocol.RedPointType, bool>();

    // 头像设置 (6100)
    public List<int> m_lstActiveHeadIconlist = new List<int>();

    // 英雄头像列表
    public List<MercenaryHeadData> m_lstHeroIconList = new List<MercenaryHeadData>();

    /// <summary>
    ///  当前使用的士兵数据
    /// </summary>
    public List<RoleData> choosedRole
    {
        // Checks modes in a fixed priority: m_YuanzhengData.isInYuanzheng, then
        // m_ChallengeData.isInChallenge, then ArcadeMG's isInArcade, and otherwise falls back to
        // the player's own team. If two flags are set at once, the earlier one wins. Needs
        // initialize() to have run, since m_ChallengeData and m_PlayerData are created there.
        get
        {
            if(Singleton<DataCenter>.Ins.m_YuanzhengData.isInYuanzheng)
            {
                return Singleton<DataCenter>.Ins.m_YuanzhengData.choosedRole;
            }
            //  如果是通过排行榜进入PK的则获取挑战数据
            if(Singleton<DataCenter>.Ins.m_ChallengeData.isInChallenge)
            {
                return Singleton<DataCenter>.Ins.m_ChallengeData.choosedRole;
            }
            // 如果是大校场
            if(ArcadeMG.Ins.m_ArcadeData.isInArcade)
            {
                return ArcadeMG.Ins.m_ArcadeData.choosedRole;
            }

            return Singleton<DataCenter>.Ins.m_PlayerData.choosedRole;
        }
        // Uses the same priority as the getter, so a value written here is read back from the same
        // place; changing one order without the other would split them.
        set
        {
            if(Singleton<DataCenter>.Ins.m_YuanzhengData.isInYuanzheng)
            {
                Singleton<DataCenter>.Ins.m_YuanzhengData.choosedRole = value;
            }
            else if(Singleton<DataCenter>.Ins.m_ChallengeData.isInChallenge)
            {
                Singleton<DataCenter>.Ins.m_ChallengeData.choosedRole = value;
            }
            else if(ArcadeMG.Ins.m_ArcadeData.isInArcade)
            {
                ArcadeMG.Ins.m_ArcadeData.choosedRole  = value;
            }
            else
            {
                Singleton<DataCenter>.Ins.m_PlayerData.choosedRole = value;
            }
        }
    }

    /// <summary>
    /// Chosen by m_BattlePreparedType rather than by the mode flags that choosedRole uses:
    /// Yuanzheng and Friend have their own slots, and every other value shares m_ChallengeData's
    /// slot.
    /// </summary>
    public PlayerData enemyPlayer
    {
        get
        {
            if(Singleton<DataCenter>.Ins.m_BattlePreparedType == BattlePrepareType.Yuanzheng)
            {
                return Singleton<DataCenter>.Ins.m_YuanzhengData.m_ChallengePlayer;
            }
            else if (Singleton<DataCenter>.Ins.m_BattlePreparedType == BattlePrepareType.Friend)
            {
                return Singleton<DataCenter>.Ins.m_FriendData.m_ChallengePlayer;
            }

            return Singleton<DataCenter>.Ins.m_ChallengeData.m_ChallengePlayer;
        }
        // Mirrors the getter's choice so reads and writes meet in the same slot.
        set
        {
            if (Singleton<DataCenter>.Ins.m_BattlePreparedType == BattlePrepareType.Yuanzheng)
            {
                Singleton<DataCenter>.Ins.m_YuanzhengData.m_ChallengePlayer = value;
            }
            else if (Singleton<DataCenter>.Ins.m_BattlePreparedType == BattlePrepareType.Friend)
            {
                Singleton<DataCenter>.Ins.m_FriendData.m_ChallengePlayer = value;
            }
            else
            {
                Singleton<DataCenter>.Ins.m_ChallengeData.m_ChallengePlayer = value;
            }
        }
    }

    // 战斗准备类型
    public BattlePrepareType m_BattlePreparedType;

    /// <summary>
    /// Copies the role reply into the login info and m_PlayerData, then rebuilds the hero lists and
    /// teams. It must follow initialize(), since every object it writes to is created there.
    /// </summary>
    public void InitRoleReponse(Cmd.Role_Reponse rd)
    {
        mGameLoginLogicData.loginInfo.role_Name = rd.rolename;
        // PlayerId comes from loginInfo.u_id, not from the reply, so login must have filled
        // loginInfo first.
        m_PlayerData.PlayerId = mGameLoginLogicData.loginInfo.u_id;
        m_PlayerData.PlayerName = rd.rolename;
        m_PlayerData.VIPLevel = rd.viplevel;
        m_PlayerData.VIPexp = rd.viptub;
        m_PlayerData._CorpsLevel = rd.mclevel;
        m_PlayerData._CorpsExp = rd.mctub;
        m_PlayerData._LastMainQuest = rd.lasttask;
        m_PlayerData.LevelMopupCDTimeStamp = rd.mopuptime;
        m_PlayerData.m_LastNewbies = rd.newbies;

        m_PlayerData.m_authcard = rd.authcard;
        m_PlayerData.m_authtime = rd.authtime;

        m_PlayerData.finalSkillId = rd.skillidx;
        m_PlayerData.finalSkillLv = rd.skilllv;
        m_PlayerData.renameCount = rd.rename_count;
        m_PlayerData.headIconID = rd.avatar;//头像
        m_PlayerData.gold = rd.gold;
        m_PlayerData.token = rd.token;
        // This rebuild fills m_PlayerData.m_RoleDatas, m_CombatData's actors and
        // m_PlayerData.choosedRole from the reply's heroes and teams.
        mGameRoleSystemUiData.Initialize(rd);
        m_LevelData.initLevelInfos();

        // Runs only after the local data is in place: it posts the event to the update loop,
        // initializes SystemMG and sends two requests with null bodies to the main server.
        EventMG.GameEvent.PostEvent(GameEventType.LoginVIPUser, null, null, EventHandleType.InUpdate);
        Singleton<SystemMG>.Ins.Init();
        BaseMonoMG<NetMG>.Ins.SendToMainSrv<object>(Net.NetProtocol.CP_LOAD_NEW_ACTIVITY, null);
        BaseMonoMG<NetMG>.Ins.SendToMainSrv<object>(Net.NetProtocol.CP_LOAD_EMAIL, null);
    }

    /// <summary>
    /// Creates each sub-object afresh, so calling it again discards the earlier state of these
    /// fields. m_CombatData has to exist before InitRoleReponse, because the hero rebuild writes
    /// combat actors into it.
    /// </summary>
    public void initialize()
    {
        initializeLocalDataMg();
        initializeGameLoginLogicData();
        initializeRoleSystemUiData();
        initializeHeroEmployUiData();
        initializeGuildData();
        initializePlayerData();
        initializeLevelData();
        m_CombatData = new CombatData();
        initializeChatMsgData(); 
        initializeFriendData();  
        initializeChallengeData();
        InitializeQuestData();
		initializeColiseumData();
    }

    /// <summary>
    /// 初始化本地存储数据
    /// </summary>
    void initializeLocalDataMg()
    {
        // LocalDataMg holds the local tables, including m_PlayerDataLocal, which
        // EquipData.Serialization writes to.
        mLocalDataMg = new LocalDataMg();
        mLocalDataMg.initialize();
    }

    void initializeGameLoginLogicData()
    {
        mGameLoginLogicData = new GameLoginLogicData();
        mGameLoginLogicData.Initialize();
    }

    void initializeRoleSystemUiData()
    {
        mGameRoleSystemUiData = new GameRoleSystemUiData();
        mGameRoleSystemUiData.Initialize();
    }

    void initializeHeroEmployUiData()
    {
        mGameHeroEmployUiData = new GameHeroEmployUiData();
        mGameHeroEmployUiData.Initialize();
    }

    void initializeGuildData()
    {
        m_GuildData = new GuildDataCenter();
        m_GuildData.Init();
    }

    void initializePlayerData()
    {
        m_PlayerData = new PlayerData();
        m_PlayerData.initialize();
    }

    void initializeLevelData()
    {
        m_LevelData = new LevelData();
        m_LevelData.initialize();
    }

    void initializeChatMsgData()
    {
        m_ChatMsgData = new ChatMsgData();
        m_ChatMsgData.initialize();
    }

    void initializeFriendData()
    {
        m_FriendData = new FriendData();
        m_FriendData.initialize();
    }

    /// <summary>
    /// Unlike most of these helpers, this one calls no init method on the new object.
    /// </summary>
    void initializeChallengeData()
    {
        m_ChallengeData = new ChallengeData();
    }

	/// <summary>
	/// Created without any further init call, like the challenge data.
	/// </summary>
	void initializeColiseumData()
	{
		m_ColiseumData = new ColiseumData ();
	}

    void InitializeQuestData()
    {

        m_QuestRelevantData = new QuestRelevantData();
        m_QuestDatas       = new Dictionary<int, QuestData>();
    }
    
}
