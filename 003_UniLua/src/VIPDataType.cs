using Net;
using UnityEngine;
using ArrayList = System.Collections.ArrayList;
using System.Collections;
/// <summary>
/// Each member's value is its position from 0. Reordering or inserting shifts every later index, so
/// add new kinds only after ArcadeOneKeyMopup.
/// </summary>
public enum VIPDataType
{
    CurrentVIPLevel = 0,    //current VIP
    CurrentVIPExp,          //current vip exp
    CrystalNeedded,         //Money needded for upgrade
    LuckyDrawFreeTimes,     //luckydraw time
    ExcavationFreeTimeNormal,
    ExcavationFreeTimeSilver,
    ExcavationFreeTimeGold,//ExcavationFreeTime
    BuyPhysicalTimes, //stamina purchase
    MaxNumOfFriends,//friend list
    TeamFreeSlotNum,
    GemSyntSucRateIncreaseValue,
    GemMountCostReducePercent,//Gem(soul stone) increasement
    TestFieldEnterTimes,
    ArenaFreeEnterTimes,
    RefiningElemetMultiple,
    BroadcastWhenEnterGame,
    BraveMazeMaxEnterTimes,//Maze max times
    VIPGiftBagID,
    EquipAutoStrenghenOpen,//equip que hua

    GemAutoSynthesisOpen,//gem combine
    TestFieldBuyTimes,
    BraveMazeMaxBuyTimes,

    DigGoldDayTime,     //挖矿时间
    WorldBoosTimes,     //世界boss挑战次数
    LevelMopupCD,       //世界扫荡cd时间
    ArcadeOneKeyMopup,
};
