/*
 * Keeps the state of a friend duel: the two teams' remaining RoleData and the outcome.
 * InitTeamData resets everything and fills both teams. OnActorDie removes a dead member and sets
 * the outcome once a team is empty, and OnTimeUp settles an undecided fight as lost.
 * currentBattleResult reads the outcome.
 */
using System;
using System.Collections.Generic;
using Cmd;

// 好友logic层
public class FriendMG : Singleton<FriendMG>
{
    //保存领奖信息
    public ItemList_Response _FriendChallangeAwardItems;
    public bool IsStartUpdateLimitTime = false;
    private int _challengeTargetUId;

    //保存敌我双方信息
    public List<RoleData> m_SelfTeam = new List<RoleData>();
    public List<RoleData> m_EnemyTeam = new List<RoleData>();
    //战斗是否结束
    private COMBATRESULT _combatResult = COMBATRESULT.None;

    #region logic

    #region battle
    /// <summary>
    /// Key 1 holds the player's team and key 2 the enemy's, each as a RoleData array. A missing key
    /// throws, and a value of another type becomes null and throws on Length.
    /// </summary>
    public void InitTeamData(Dictionary<int, object> oneLevelData)
    {
        ResetData();
        RoleData[] selfEntities = oneLevelData[1] as RoleData[];
        RoleData[] enemyEntities = oneLevelData[2] as RoleData[];
        for (int i = 0; i < selfEntities.Length; i++)
            m_SelfTeam.Add(selfEntities[i]);
        for (int i = 0; i < enemyEntities.Length; i++)
            m_EnemyTeam.Add(enemyEntities[i]);
    }

    public void OnActorDie(int targetid)
    {
        int targetindex = -1;
        // The backward loop keeps overwriting targetindex, so it ends at the lowest matching index
        // and only that one entry is removed.
        for (int i = m_SelfTeam.Count - 1; i >= 0; --i)
        {
            if (m_SelfTeam[i].heroID == targetid)
                targetindex = i;
        }

        if (targetindex >= 0)
        {
            m_SelfTeam.RemoveAt(targetindex);
            targetindex = -1;
        }

        // Enemy ids are offset by 9000, e.g. heroID 12 matches targetid 9012. The same targetid
        // may remove one entry from each team.
        for (int i = m_EnemyTeam.Count - 1; i >= 0; --i)
        {
            if (m_EnemyTeam[i].heroID + 9000 == targetid)//AI玩家特征
                targetindex = i;
        }

        if (targetindex >= 0)
        {
            m_EnemyTeam.RemoveAt(targetindex);
            targetindex = -1;
        }

        // The player's team is checked first, so if both teams are empty the result is Lose.
        if (m_SelfTeam.Count <= 0)
            _combatResult = COMBATRESULT.Lose;
        else if (m_EnemyTeam.Count <= 0)
            _combatResult = COMBATRESULT.Win;
    }
    /// <summary>The time ran out before the deaths decided the duel: it is lost.</summary>
    public void OnTimeUp()
    {
        if (_combatResult == COMBATRESULT.None)
            _combatResult = COMBATRESULT.Lose;
    }
    public COMBATRESULT currentBattleResult()
    {
        return _combatResult;
    }
    /// <summary>
    /// Also clears the award items and the limit-time flag, so a new duel starts from None.
    /// </summary>
    private void ResetData()
    {
        m_SelfTeam.Clear();
        m_EnemyTeam.Clear();
        _combatResult = COMBATRESULT.None;
        _FriendChallangeAwardItems = null;
        IsStartUpdateLimitTime = false;
    }
    #endregion
    #endregion
}
