using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Enters and ends the levels. A level's start data holds 0: its Level row, 1: the team (roles, or
/// the ids of the player's heroes), 2: in a duel the other side's roles. Preparing a level sets the
/// combat data up for the mode set in it, preloads the first wave, then starts loading the rest,
/// makes the mode's logics (and the first level's guide) and lets the player enter the room. A
/// friend challenge's start enters its level as a friend duel.
/// </summary>
public class LevelMG : BaseMonoMG<LevelMG>
{
    private readonly List<iCombatLogic> m_Logics = new List<iCombatLogic>();

    /// <summary>Starts listening for the friend challenge.</summary>
    public void Init()
    {
        Singleton<NotificationMG>.Ins.AddListener<int>(AllEvent.Friend_Challange_Start, OnFriendChallangeStart);
    }

    void OnDestroy()
    {
        Singleton<NotificationMG>.Ins.RemoveListener<int>(AllEvent.Friend_Challange_Start, OnFriendChallangeStart);
    }

    public void SwitchToLevelState(LevelState state, object data)
    {
        switch (state)
        {
            case LevelState.PrepareLevel:
                PrepareLevel((Dictionary<int, object>)data);
                break;
            case LevelState.FinishOneLevel:
                FinishOneLevel();
                break;
        }
    }

    /// <summary>The duel: my team against the challenged player's.</summary>
    void OnFriendChallangeStart(int levelId)
    {
        Dictionary<int, object> data = new Dictionary<int, object>();
        data.Add(0, Singleton<ConfigMG>.Ins.m_LevelTable.GetConfigByKey(levelId));
        data.Add(1, Singleton<DataCenter>.Ins.choosedRole.ToArray());
        data.Add(2, Singleton<DataCenter>.Ins.enemyPlayer.choosedRole.ToArray());
        Singleton<DataCenter>.Ins.m_CombatData.m_Mode = LevelMode.FriendChallange;
        SwitchToLevelState(LevelState.PrepareLevel, data);
    }

    void PrepareLevel(Dictionary<int, object> data)
    {
        CombatData combat = Singleton<DataCenter>.Ins.m_CombatData;
        combat.m_LevelConfig = (LevelConfig)data[0];
        combat.isEnd = false;
        combat.isWon = false;
        combat.rank = 0;
        combat.secondUsed = 0;
        combat.TimeCountDownInSec = combat.m_LevelConfig.TimeLimit;
        combat.m_CombatActorDatas.Clear();
        RoleData[] roles = data[1] as RoleData[];
        if (roles != null)
        {
            foreach (RoleData role in roles)
                combat.m_CombatActorDatas[role.heroID] = new ActorData(role);
        }
        else
        {
            foreach (int heroId in (int[])data[1])
                if (Singleton<DataCenter>.Ins.m_PlayerData.m_RoleDatas.ContainsKey(heroId))
                    combat.m_CombatActorDatas[heroId] = new ActorData(Singleton<DataCenter>.Ins.m_PlayerData.m_RoleDatas[heroId]);
        }
        if (data.ContainsKey(2))
        {
            // The other side's heroes, under the ids their deaths come with (FriendMG.OnActorDie).
            foreach (RoleData role in (RoleData[])data[2])
                combat.m_CombatActorDatas[role.heroID + 9000] = new ActorData(role) { _Uid = role.heroID + 9000, _Team = 2 };
        }
        StartCoroutine(EnterLevel(data));
    }

    IEnumerator EnterLevel(Dictionary<int, object> data)
    {
        PreLoadRes.Ins.PreLoad();
        while (!PreLoadRes.s_PreLoad)
            yield return null;
        PreLoadRes.Ins.SilentLoad();
        CombatData combat = Singleton<DataCenter>.Ins.m_CombatData;
        switch (combat.m_Mode)
        {
            case LevelMode.FriendChallange:
                Singleton<FriendMG>.Ins.InitTeamData(data);
                m_Logics.Add(LevelStateFriendLogic.CreateLevelStatFriendLogic());
                m_Logics.Add(LevelWinOrLoseFriendLogic.CreateLevelStateWorldFriendLogic());
                break;
            case LevelMode.GuildBoss:
                m_Logics.Add(GuildLevelStatLogic.CreateLevelStatGoblinLogic());
                m_Logics.Add(new GameObject("LevelWinOrLoseLogic").AddComponent<LevelWinOrLoseLogic>());
                break;
            default:
                m_Logics.Add(LevelStatLogic.CreateLevelStatGoblinLogic());
                m_Logics.Add(new GameObject("LevelWinOrLoseLogic").AddComponent<LevelWinOrLoseLogic>());
                break;
        }
        LevelGuidLogic guide = LevelGuidLogic.CreateLevelGuidLogic(combat.m_LevelConfig);
        if (guide != null)
            m_Logics.Add(guide);
        DebugEx.Info("Level " + combat.m_LevelConfig.ID + " entered (" + combat.m_Mode + ", " + combat.m_CombatActorDatas.Count + " heroes, time limit " + combat.m_LevelConfig.TimeLimit + " s)");
        CombatSystem.Ins.BroadcastEvent(CombatEvent.Player_Enter_Room, null);
    }

    /// <summary>Tells the level's objects it is left, ends its logics, and marks it passed when it was won.</summary>
    void FinishOneLevel()
    {
        CombatData combat = Singleton<DataCenter>.Ins.m_CombatData;
        CombatSystem.Ins.BroadcastEvent(CombatEvent.Leave_Level, null);
        foreach (iCombatLogic logic in m_Logics)
            if (logic != null)
                Destroy(logic.gameObject);
        m_Logics.Clear();
        combat.isEnd = true;
        LevelInfo level;
        if (combat.isWon && Singleton<DataCenter>.Ins.m_LevelData.levelInfos.TryGetValue(combat.m_LevelConfig.ID, out level))
            level.isPassed = true;
        combat.m_Mode = LevelMode.Normal;
        DebugEx.Info("Level " + combat.m_LevelConfig.ID + " finished");
    }
}
