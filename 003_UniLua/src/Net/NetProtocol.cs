namespace Net
{
    using System.Security.Cryptography.X509Certificates;


    /// <summary>
    /// These numbers are message codes on the wire and must match the server, so change none of
    /// them. Members are grouped by range, not sorted, and within a group the values need not
    /// follow member order.
    /// </summary>
    public enum NetProtocol
    {
        /// <summary>
        /// Zero is reserved as a start marker below every real message code.
        /// </summary>
        START_MARK = 0,
        Test_Socket = 1, //测试协议
        Level_Request = 2,
        Role_Dead_Request = 3,



        
        /////////////////////////////////////////////////////////////////
        /////////////////////////////登录协议 2000 ～ 2999
        CP_HEART_BEAT               = 2002, //客户端心跳
        CP_REGISTER_AC              = 2010, //账号注册
        CP_LOGIN_AC                 = 2011, //账号登录
        CP_GET_SRVLIST              = 2012, //服务器列表
        CP_GET_SERVER               = 2013, //当前服务器
        CP_READY_LOGIN              = 2014, //准备登录（获取金币、水晶）
        CP_LOGIN_SRV                = 2015, //用户登录服务器
        CP_READY_CHAT               = 2016, //发送Chat初始化信息
        CP_LOGIN_VISITOR            = 2017, //游客账号登陆
        CP_BINDING_VISITOR          = 2018, //游客账号绑定
        
        //-----------------------------------------平台
        CP_PLATFORM_LOGIN           = 2090, //平台登录接口
        CP_PLATFORM_PAY             = 2091, //平台充值接口(未使用）
        CP_PLATFORM_CHECK           = 2092, //登录情况确认（未使用）
        CP_PLATFORM_ORDER           = 2093, //充值流水生成接口(新的充值流程必须先调用)
        CP_LOAD_PFMDATA             = 2094, //获取平台特殊配置信息
        CP_ORDERS_CHECK             = 2095, //游戏服务器刷新单笔充值信息
        CP_EXTRACT_ACTIVATIONCODE_ERROR = 2096, //领取兑换码奖励失败(通知)

        /////////////////////////////////////////////////////////////////
        /////////////////////////////玩家 2100～2199
        CP_GET_ROLE                 = 2101, //获取玩家
        CP_CREATE_ROLE              = 2102, //创建角色
        CP_FIND_ROLE                = 2103, //游戏服务器刷新玩家信息
        CP_SYNC_ROLE                = 2104, //主动刷新玩家信息 Finish
        CP_SYNC_FTCAP               = 2105, //刷新战斗力
        CP_UPDATE_ENERGY            = 2106, //刷新角色战斗力

        /////////////////////////////////////////////////////////////////
        /////////////////////////////玩家其他接口 2100～2199 （待整理）
        CP_SEEK_ROLE                = 2107, //Finish
        CP_SET_NEWBIES              = 2108, //设置新手引导数据
        CP_LOAD_LOGS                = 2110, //Finish
        CP_LOAD_FRIEND              = 2112, //Finish
        CP_CREATE_EMAIL             = 2115, //发送邮件
        CP_CREATE_LOG               = 2116, //发送日志 
        CP_ADD_FRIEND               = 2117, //增加好友 Finish
        CP_DEL_FRIEND               = 2119, //删除好友 Finish
        CP_GET_ROLES                = 2120, //获取列表中的其他玩家信息
        CP_ROLE_RENAME              = 2121, //角色改名字
        CP_ROLE_CHANGE_AVATAR       = 2122, //更换头像
        CP_ROLE_UNLOCK_AVATAR       = 2123, //解锁头像
        CP_ROLE_LOAD_AVATAR         = 2124,

        /////////////////////////////////////////////////////////////////
        /////////////////////////////英雄 2200～2299
        CP_FIND_HERO                = 2201, //插入英雄校验
        CP_GET_HEROS                = 2202, //Finish
        CP_CREATE_HERO              = 2203, //创建英雄
        CP_HIRE_HERO                = 2204, //雇佣英雄
        CP_HIREHERO_FRAG            = 2209, //雇佣英雄碎片
        /// <summary>
        /// 2208 is declared after 2209. Only the value matters, so this order has no effect.
        /// </summary>
        CP_CONVERT_HEROCARD         = 2208, //兑换英雄雇佣卡
        CP_FIRE_HERO                = 2205, //解雇英雄
        CP_UPDATE_SKILL             = 2206, //英雄升级
        CP_SYNC_HEROS               = 2207, //刷新英雄信息
        CP_TEAM_HEROS               = 2210, //英雄阵容改变通知
        CP_HERO_IDLE                = 2211, //英雄闲置
        CP_UPDATE_TALENT            = 2212, //激活英雄天赋
        CP_HERO_CHANGE              = 2213, //英雄置换 actives
        CP_HERO_ADVANCE             = 2214, //英雄高阶
        CP_LOAD_HEROLOCK            = 2215, //请求所有于自己有关的锁定英雄信息
        CP_SYNC_HEROLOCK            = 2216, //同步英雄锁定信息
        CP_UPFULL_TALENT            = 2217, //一键激活天赋
        CP_HERO_QUALADV             = 2218, //英雄升级品质
        CP_FTCAP_HEROS              = 2219, //具体的英雄炼狱塔战斗力
        /// <summary>
        /// 2118 sits in the player range even though it is listed under heroes. Keep it apart from
        /// the 2100 codes it falls among.
        /// </summary>
        CP_LOAD_RANKING             = 2118,

        /////////////////////////////////////////////////////////////////
        /////////////////////////////英雄动态技能2250～2300
        CP_LOAD_REALSKILL = 2250,//技能相关的物品信息
        CP_UPGRATE_REALSKILL = 2251,//升级英雄技能
        CP_EQUIPMENT_REALSKILL = 2252,//穿戴英雄技能宝石
        ///////////////////////////////////////////////////////////////
        /////////////////////////////阵容 2300～2399
        CP_GET_TEAM                 = 2301, //Finish
        CP_SET_TEAM                 = 2302, //Finish

        /////////////////////////////////////////////////////////////
        /////////////////////////////炼狱塔 2400～2499
        CP_GET_TOWERS               = 2401, //获取炼狱塔信息
        CP_EXIT_TOWER               = 2402, //退出炼狱塔
        CP_ENTER_TOWER              = 2403, //进入炼狱塔
        CP_NEXT_ROOM                = 2404, //进入下一房间
        CP_TOWER_RESULT             = 2405, //炼狱塔回合结果
        CP_TOWER_CARD               = 2406, //打开事件卡
        CP_TOWER_BOX                = 2407, //打开宝箱
        CP_TOWER_ORDER              = 2410, //改变战斗队列
        CP_TOWER_RESET              = 2411, //重置
        CP_KILL_ACTION              = 2412, //炼狱塔杀戮壮
        CP_LOAD_OTHERTOWER          = 2413, //加载他人炼狱塔信息（观摩）
        CP_SYNC_OTHERTOWER          = 2414, //同步炼狱塔信息（观摩）
        CP_TOWER_RELIVE = 2415, //英雄复活
        CP_TOWER_MOPUP = 2416, //炼狱塔回合快速结果
        CP_LOAD_TOWERSTAR           = 2421, //请求炼狱塔星级
        CP_REWARD_STAR              = 2422, //领取炼狱塔星级水晶
        CP_RESET_MOPUPTIME          = 2423, //炼狱塔重置cd
        CP_TOWER_BUYTIME            = 2424, //购买炼狱塔时间
        CP_TOWER_LOAD_EXPEDITION    = 2425, //查看远征炼狱塔
        CP_TOWER_RESET_EXPEDITON    = 2426, //重置远征炼狱塔

        /////////////////////////////////////////////////////////////////
        /////////////////////////////物品 2500～2599
        CP_LOAD_ITEM                = 2501, //Finish
        CP_ITEM_IDENTIFY            = 2502, //Finish
        CP_BUY_ITEM                 = 2503, //Finish
        CP_SELL_ITEM                = 2504, //Finish
        CP_MAKE_GEM                 = 2505, //Finish
        CP_MAKE_EQUIP               = 2506, //Finish
        CP_WEAR_EQUIP               = 2507, //Finish
        CP_EQUIP_GEM                = 2508, //Finish 镶嵌
        CP_UNEQUIP_GEM              = 2509, //Finish 拆卸
        CP_HERO_ITEMS               = 2510,
        CP_CONSUME_ITEM             = 2511, //消耗品使用
        CP_EQUIP_WASH               = 2512, //洗炼Finish

        CP_HEROS_ITEMS              = 2516,
        CP_EQUIP_CREATE             = 2517, //装备锻造
        CP_EQUIP_BREAK              = 2518, //装备分解
        CP_FIND_ITEM                = 2519, //插入物品校验
        CP_INTENSIFY_ITEM           = 2520, //装备强化
        CP_LOAD_EQUIP               = 2521,
        CP_LOAD_GEM                 = 2522,
        CP_LOAD_GOODS               = 2523,
        CP_EVOLVE_ITEM              = 2524,
        CP_INTFULL_ITEM             = 2525,
        CP_MAKEFULL_GEM             = 2526,
        CP_ITEM_COMBINE             = 2527, //物品合成

        /////////////////////////////////////////////////////////////////
        /////////////////////////////矿脉 2800～2899
        CP_LOAD_MINES               = 2801,
        CP_EXTRACT_MINE             = 2802,
        CP_AWARD_MINE = 2803,

        /////////////////////////////////////////////////////////////////
        /////////////////////////////跨服远征 2900～2999 
        CP_LOAD_PROGRD   = 2901,         //Finish 获取远征主信息
        CP_ENTER_PROGRD  = 2902,         //Finish 进入远征关卡
        CP_EXTRACT_PROGRD= 2903,         //Finish 开始远征回合戏
        CP_RESET_PROGRD  = 2904,         //Finish 重置远征
        CP_RANKING_PROGRD= 2905,         //Finish 查看远征排行
        CP_SELFRANK_PROGRD=2906,         // 查看远征自己的排行
        CP_BUY_RESET      =2907,         //购买远征关卡重置次数
        CP_BUY_SWEEPRESET = 2908,        //购买远征扫荡次数
        CP_PROGRD_MOPUP   = 2909,        //远征扫荡
        CP_PROGRD_RESET_HERO = 2915,     //远征任意重置上阵英雄

        /// <summary>
        /// Arena codes from 2910 are mixed in with the expedition codes at 2915 to 2917. Check the
        /// whole 2900 block before you pick a free value.
        /// </summary>
        CP_LOAD_ARENA                = 2910,     //Finish 获取竞技场主信息
        CP_LOAD_ARENALIST            = 2911,     //Finish 获取挑战对象
        CP_LOAD_ARENARANK            = 2912,     //Finish 获取排名
        CP_LOAD_ARENARULE            = 2913,     //Finish 获取竞技场规则说明
        CP_LOAD_ARENA_REPORT         = 2914,     //Finish 获取竞技场战报
        CP_ARENA_ENTER               = 2921,     //Finish 进入竞技场战斗
        CP_ARENA_RESULT              = 2922,     //Finish 竞技场战斗结果
        CP_ARENA_TEAM                = 2923,     //Finish 竞技场队伍编辑
        CP_ARENA_ITEMS               = 2924,     //Finish 竞技场竞技英雄刷新
        CP_REFRESH_ARENALIST         = 2925,     //客户端刷新竞技场战斗列表
        CP_ARENA_COUNT               = 2926,     //竞技场挑战次数结算
        CP_ARENA_CDTIME              = 2927,     //竞技场CD结束
        CP_ARENA_DAYAWARD            = 2931,     //领取竞技场每日奖励
        CP_ARENA_WEEKAWARD           = 2932,     //领取竞技场每周奖励
        CP_LOAD_ARENASHOP            = 2941,     //获取竞技场商店
        CP_AUTOUP_ARENASHOP          = 2942,     //竞技场商店自动刷新
        CP_MANUALUP_ARENASHOP        = 2943,     //竞技场商店手动刷新
        CP_BUY_ARENASHOPITEM         = 2944,     //购买竞技场商店道具
        CP_MANUALUP_PROGRD_SHOP      = 2916,     //远征强制刷新荣誉城商店
        CP_BUY_PROGRD_SHOPITEM       = 2917,     //购买远征商店道具
        CP_MANUALUP_EXPEDITION_SHOP  = 2945,     //刷新远征排行榜商店
        CP_BUY_EXPEDITION_SHOPITEM   = 2946,     //购买远征排行榜商店道具
        CP_MANUALUP_JUEDOU_SHOP      = 2947,     //刷新决斗场商店（炼狱塔
        CP_BUY_JUEDOU_SHOPITEM       = 2948,     //购买决斗场商店道具（炼狱塔
        CP_MANUALUP_GUILD_SHOP       = 2949,     //刷新公会商店
        CP_BUY_GUILD_SHOPITEM        = 2950,     //购买公会商店道具
        CP_LOAD_ARENAROLETEAM        = 2951,     //获取Pvp队伍信息
        CP_LOAD_ARENAROLEINFO        = 2952,     //获取对手信息
        CP_LOAD_CHALLENGEOBJ         = 2953,     //获取挑战列表
        CP_LOAD_CHALLENGETEAM        = 2954,     //获取挑选队伍信息
        CP_LOAD_FIGHTRECORD          = 2955,     //获取战报记录
        CP_LOAD_ARENARANKING         = 2956,     //获取远征挑战名次
        CP_REFRESH_CHALLENGECOUNT    = 2957,     //刷新挑战次数
        CP_SETUP_KEEPTEAM            = 2958,     //锁定英雄
        CP_SETUP_ATTACKTEAM          = 2959,     //设置上阵英雄
        CP_PVPFIGHT_RESULT           = 2960,     //英雄战斗结果
        CP_LOAD_ATTACKTEAM           = 2961,     //获取编队信息
        CP_LOAD_ARENAITEMS           = 2962,     //获取竞技场物品信息（属性与物品ID）
        CP_ENTER_ARENAFIGHT          = 2963,     //进入战斗具体细节

        CP_GET_ARENAGOLD             = 2964,     //领取奖励金币

        CP_LOAD_ACTIVITIES      = 3001,      //加载活动数据
        CP_EXTRACT_ACTIVITY     = 3002,      //领取活动奖励
        CP_EXTRACT_ACTIVATIONCODE = 3003,        //领取兑换码奖励
        
        //兔斯基活动
        CP_LOAD_NEW_ACTIVITY = 3036,
        CP_RECV_NEW_ACTIVITY_REWARD = 3037,
        CP_SYNC_NEW_ACTIVITY_STATE = 3038,

        //活动祝福
        CP_LOAD_BLESSING        = 3010,      //加载实时活动
        CP_SELF_BLESSING        = 3011,      //祈福
        CP_EXTRACT_ENERGY       = 3012,      //领取体力
     //-------------------------------------------------------活动上限预留（3020-3029)
        CP_LOAD_ACTIVITYSIMPLELIST = 3021,  //过滤活动数据
        CP_LOAD_ACTIVITYSIMPLE     = 3022,  //* 加载具体活动(简约版)
        CP_LOAD_BILLBOARD          = 3025,  //具体活动排行

        //世界BOSS
        CP_LOAD_WORLDBOSS     = 3031,   //加载boss信息
        CP_ENTER_WORLDBOSS    = 3032, //进入战斗
        CP_RESULT_WORLDBOSS   = 3033,//结算战斗
        CP_RANK_WORLDBOSS     = 3034, //结算后获
        CP_SELF_WORLDBOSS     = 3035,//献佛元宝


        CP_LOAD_ACHIEVES        = 3101,     //加载成就数据
        CP_EXTRACT_ACHIEVE      = 3102,     //领取成就奖励
        CP_GET_ACHIEVE          = 3103,     //完成成就奖励

        CP_LOAD_ACHIEVEDETAIL   = 3201,     //加载每日任务详情

        CP_LOAD_LUCKYDRAWS      = 3301,     //加载抽奖活动数据
        CP_EXTRACT_LUCKYDRAW    = 3302,     //参加抽奖活动领取奖励

        CP_LOAD_LOGINREWARD     = 3401,     //加载登陆奖励
        CP_EXTRACT_LOGINREWARD  = 3402,     //领取登陆奖励
        CP_LOAD_ONLINEREWARD    = 3403,     //加载在线奖励
        CP_EXTRACT_ONLINEREWARD = 3404,     //领取在线奖励

        CP_LOAD_SIGN            = 3410,     //加载签到
        CP_EXTRACT_SIGN  = 3411,            //领取签到祈愿活动奖励
       

        CP_LOAD_NEWBIEGUIDES    = 3501,     //加载新手指引数据
        CP_EXTRACT_NEWBIEGUIDE  = 3502,     //领取新手指引奖励

        CP_LOAD_VIP             = 3601,     //加在VIP数据
        CP_BUY_VIPENERGY        = 3602,     //购买体力 
        CP_EXTRACT_VIPREWARD    = 3603,     //领取VIP的水晶
        CP_EXTRACT_DIGGOLD      = 3604,     //挖矿矿石

        CP_LOAD_EMAIL       = 3701,     //加载邮件列表
        CP_EMAIL_REMOVE     = 3705,     //删除邮件
        CP_EMAIL_ITEMS      = 3711,     //提取邮件物品

        CP_LOG_REMOVE       = 3712,     //删除日志

        //新好友系统
        CP_LOAD_FRIENDSENERGY   = 3904,     //请求好友体力信息
        CP_GET_FRIENDSENERGY    = 3905,     //获取好友体力
        CP_AWARD_FRIENDSENERGY  = 3906,     //赠送体力
        CP_ROLE_PRAISE          = 3907,     //为好友点赞
        CP_LOAD_FRIEND_LOG      = 3908,     //加载好友日志
        CP_RECV_PRAISE_REWARD   = 3909,     //点赞奖励
        CP_FRIEND_PVP_ENTER     = 3910,     //好友切磋进入
        CP_FRIEND_PVP_RESULT    = 3911,     //好友切磋结果
        CP_REFRESH_PRAISE_REWARD= 3912,     //刷新收到的活动奖励
        CP_LOAD_INVITE_INFO     = 3920,     //请求邀请信息
        CP_ACTIVE_INVITATION_CODE = 3921, //  提交兑换码
        CP_LOAD_PLATFORM_FRIEND_ROLE = 3922, //读取平台好友角色信息
        CP_GET_INVITE_REWARD    = 3923,     //领取邀请理由

        TP_ENTER_LOCAL      = 4001,     //进入本地, 删除+(区域，位置信息)
        TP_EXIT_LOCAL       = 4002,     //离开本地, 删除 
        TP_LOCAL_ROLES      = 4003,     //取本地玩家信息
        CP_LOAD_TALK        = 4004,     //加载个人聊天 没用协议
        CP_RECEIVED_TALK    = 4005,     //收到个人聊天 没用协议
   //   ------------------------------------------------------
        TP_TALK_LOCAL       = 4011,     //请求本地聊天
        TP_TALK_ROLE        = 4012,     //私聊
        CP_TALK_WORLD       = 4013,     //世界聊天中转
        CP_WORLD_FLAUNT     = 4014,     //世界宣耀中转

        /// <summary>
        /// 4901 to 4906 are server notifications placed next to the chat, guild and banner groups.
        /// Any new code has to avoid every value already in use.
        /// </summary>
        CP_NOTIFY_NEW_CHAT_MSG  = 4901,     //服务器提示你有新消息 根据C_UINT32 来判断私聊

        CP_LOAD_TASK            = 4101,     //加载任务列表
        CP_TAKE_TASK            = 4110,     //领取任务
        CP_REWARD_TASK          = 4111,     //领取任务奖励
        CP_FINISH_TASK          = 4112,     //完成任务
        CP_ADANDON_TASK         = 4113,     //放弃任务
        CP_REWARD_TASKLIST      = 4114,     //领取相关任务列表奖励

        CP_LOAD_DAILY           = 4120,     //加载每日任务
        CP_REFRESH_DAILY        = 4121,     //更新每日任务

        CP_CREATE_GUILD         = 4201,     //创建公会
        CP_LOAD_GUILDLIST       = 4202,     //请求公会列表
        CP_GUILD_APPLY          = 4203,     //申请进入公会
        CP_GUILD_NOTICE         = 4204,     //修改公会宣言
        CP_LOAD_ROLEGUILD       = 4205,     //加载公会信息
        CP_LOAD_GUILDAPPLY      = 4206,     //请求公会申请
        CP_GUILD_ENERGY         = 4207,     //获取赠送体力
        CP_GUILD_REVIEW         = 4208,     //批准申请
        CP_LOAD_GUILDMEMBER     = 4209,     //加载公会成员列表
        CP_EXIT_GUILD           = 4210,     //退出公会
        CP_DONATE_GUILD         = 4211,     //公会捐献
        CP_UPDATE_GUILD         = 4212,     //更新公会信息
        CP_LOAD_GUILDLOG        = 4213,     //加载公会日志
        CP_DISBAND_GUILD        = 4214,     //解散工会
        CP_ELEVATE_GUILDMEMBER  = 4215,     //任命成员
        CP_RELEGATE_GUILDMEMBER = 4216,     //罢免成员
        CP_DISMISS_GUILDMEMBER  = 4217,     //移除成员
        CP_LOAD_GUILDSHOPDATA   = 4219,     //请求公会商店数据
        CP_UPDATE_GUILDSHOP     = 4220,     //刷新商店
        CP_BUY_GUILDSHOPITEM    = 4221,     //购买商店物品
        CP_UPDATE_GUILDCONVFB   = 4223,     //更新公会副本信息
        CP_EXTRACT_GUILDCONVFB  = 4224,     //领取机械魔怪奖励
        CP_ENTER_GUILDCONVFB    = 4225,     //进入公会副本
        CP_FIND_GUILD           = 4226,     //搜索公会信息
        CP_EDIT_GUILD_EDIT      = 4227,     //编辑公会信息
        CP_GUILD_BOSS_STATE     = 4228,     //获取公会试练信息
        CP_GUILD_BOSS_ENTER     = 4229,     //进入公会试炼当前战斗
        CP_GUILD_BOSS_RESULT    = 4230,     //公会试炼战斗结果上报服务器
        CP_RECV_GUILD_BOSS_REWARD = 4231,   //领取公会今日伤害奖励
        CP_GUILDBOSS_RANK       = 4232,     //请求当前公会今日伤害排行
        CP_GUILDBOSS_MEMBER_RANK = 4233,    //请求公会成员今日伤害详情排行
        CP_RECV_CONTRIBUTION_REWARD = 4234, //领取公会跨周贡献奖励
        CP_GUILD_CANCEL_APPLY   = 4235,     //取消公会申请
        CP_NOTIFY_NEW_GUILD_APPLY = 4902,   //通知公会会长有入会申请
        CP_NOTIFY_JOIN_GUILD    = 4903,     //通知入会申请批
        CP_NOTIFY_DISMISS_GUILD = 4904,     //通知被工会开除

        CP_LOAD_BCAMP       = 4301,
        CP_START_BCAMP      = 4302,         //开始训练
        CP_END_BCAMP        = 4303,         //提前训练
        CP_UNLOCK_BCAMP     = 4304,         //解锁新兵训练营 

        /////////////////////////////////雇佣商店
        CP_LOAD_MSHOP       = 4501,       //加载雇佣商店
        CP_AUTOUP_MSHOP     = 4502,       //自动更新雇佣商店
        CP_MANUALUP_MSHOP   = 4503,       //手动刷新雇佣商店
        CP_BUY_MSHOPITEM    = 4504,       //雇佣商店商品结算


        /////////////////////////////////红点状态
        CP_SYNC_RED_POINT_STATE   = 4900, //红点状态

        CP_SYNC_FIGHT_HERO_INFO   = 4905, //客户端请求同步其它玩家战斗信息(上阵英雄s动态属性)

        CP_NOTIFY_NEW_BANNER = 4906, //通知更新新Banner server ->client
        /////////////////////////////////////移动接口与战斗接口
        CP_ROLE_MOVE        = 4911,   //移动接口 client -> server
        CP_ROLE_MOVE_BC     = 4912,   //移动广播 server -> client
        CP_ROLE_SKILL       = 4913,   //技能释放 client -> server
        CP_ROLE_SKILL_BC    = 4914,   //技能广播 server -> client
        CP_ROLE_TALK        = 4915,   //同房间喊话 client -> server
        CP_ROLE_TALK_BC     = 4916,   //同房间广播 server -> client





        

        /////////////////////////////////////////////////////////////////
        /////////////////////////////Transpost协议 5201～6999
        /////////////////////////////服务器消息通知
        TP_USER_LOGIN           = 5201, //用户登录守护
        TP_USER_KEEPALIVE       = 5202, //保持生存
        TP_ENTER_LOCAL_BC       = 5211, //进入本地, 删除+(区域，位置信息)广播
        TP_EXIT_LOCAL_BC        = 5212, //离开本地, 删除 广播
        TP_TALK_ROLE_BC         = 5213, //私聊广播

        TP_TALK_LOCAL_BC        = 5311, //本地聊天广播
        TP_TALK_WORLD_BC        = 5312, //全世界聊天广播

        TP_NOTIFY_EMAIL_BC      = 5401, //广播：发送邮件提示
        TP_NOTIFY_LOG_BC        = 5402, //广播：发送日志提示
        TP_CREATE_LOG           = 5403, //创建日志



        /// <summary>
        /// Every message code, including 5403, is below 6000, which marks the end of the protocol
        /// range.
        /// </summary>
        TP_PROTOCOL_END = 6000,
        /// <summary>
        /// Worked value: 6000 + 1 = 6001, which can size a table indexed directly by message code.
        /// </summary>
        END_COUNT = TP_PROTOCOL_END + 1, //长度
    }
}
