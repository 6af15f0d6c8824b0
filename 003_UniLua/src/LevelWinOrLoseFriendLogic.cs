/*
 * Decides and reports the outcome of a friend PvP fight. Start sets the countdown from the
 * TimeLimit of level 130021001. On each actor death FriendMG's current result is checked: Lose
 * ends combat and sends Level_Failed to the logic, which this class handles by zeroing the timer,
 * calling FriendMG.OnTimeUp and running PlayerFailed; Win ends combat and runs PlayerWon. Both
 * paths stop events, disable control, hide the UI, turn off auto mode, compute the rank, send
 * FriendPvPResult_Request to the main server and record isWon. Events not listed go to the base
 * class.
 */
using UnityEngine;
using Net;
using Cmd;

public class LevelWinOrLoseFriendLogic : LevelWinOrLoseLogic 
{
    CombatData combatData;

    public static LevelWinOrLoseFriendLogic CreateLevelStateWorldFriendLogic()
    {
        GameObject LevelWinOrLoseFriendLogicObj = GameObject.Find(typeof(LevelWinOrLoseFriendLogic).ToString());
        if (LevelWinOrLoseFriendLogicObj == null)
            LevelWinOrLoseFriendLogicObj = new GameObject(typeof(LevelWinOrLoseFriendLogic).ToString());

        LevelWinOrLoseFriendLogic combatInstance = LevelWinOrLoseFriendLogicObj.AddComponent<LevelWinOrLoseFriendLogic>();
        return combatInstance;
    }
    
    public override bool OnRecvEvent(CombatEvent eventName, int targetid, object data, delEventFinished onfinish = null)
    {
        if (combatData == null)
        {
            combatData = Singleton<DataCenter>.Ins.m_CombatData;
        }

        switch (eventName)
        {
            // If the result is neither Lose nor Win, the death changes nothing and the fight
            // continues.
            case CombatEvent.Actor_Action_Die:
                {
                    if (Singleton<FriendMG>.Ins.currentBattleResult() == COMBATRESULT.Lose)
                    {
                        combatData.isEnd = true;
                        SendEventToLogic(CombatEvent.Level_Failed, targetid, null);
                    }
                    else if (Singleton<FriendMG>.Ins.currentBattleResult() == COMBATRESULT.Win)
                    {
                        combatData.isEnd = true;
                        PlayerWon();
                    }
                    break;
                }
            case CombatEvent.Player_Enter_Room:
                {
                    // Auto mode is switched on at room entry and switched off again in
                    // PlayerFailed and PlayerWon.
                    Singleton<DataCenter>.Ins.m_PlayerData.IsAutoMode = true;
                    break;
                }
            // When the level result arrives, a loss stops events and plays failure music, and a
            // win broadcasts the win panel.
            case CombatEvent.Network_Received_Level_result:
                {
                    if (Singleton<FriendMG>.Ins.currentBattleResult() == COMBATRESULT.Lose)
                    {
                        _StopAllEvent();
                        playFailureMusic();
                    }
                    else if (Singleton<FriendMG>.Ins.currentBattleResult() == COMBATRESULT.Win)
                    {
                        CombatSystem.Ins.BroadcastEvent(CombatEvent.UI_Show_Win_Panel, null);
                    }
                    break;
                }
            // Leave_Level and Level_Last_Monster_Die are handled with no action so they are not
            // passed to the base class.
            case CombatEvent.Leave_Level:
                {
                    break;
                }
            case CombatEvent.Level_Failed:
                {
                    // The timer is zeroed before OnTimeUp is called. This case runs for any
                    // Level_Failed sent to this logic, including the one sent on the death path.
                    Singleton<DataCenter>.Ins.m_CombatData.TimeCountDownInSec = 0;
                    Singleton<FriendMG>.Ins.OnTimeUp();
                    PlayerFailed();
                    break;
                }
            case CombatEvent.Level_Last_Monster_Die:
                {
                    break;
                }
            default:
                base.OnRecvEvent(eventName, targetid, data, onfinish);
                break;
        }

        return false;
    }

	void Start()
    {
        // The countdown length is read from a fixed level key rather than from the current level.
        Singleton<DataCenter>.Ins.m_CombatData.TimeCountDownInSec = Singleton<ConfigMG>.Ins.m_LevelTable.GetConfigByKey(130021001).TimeLimit;
    }

    protected void PlayerFailed()
    {
        _StopAllEvent();
        // Only the failure path also sends Level_Failed to the combat system.
        SendEventToCombat(CombatEvent.Level_Failed);
        SendEventToCombat(CombatEvent.Role_Controller_Disable);
        SendEventToCombat(CombatEvent.UI_Hide_AllUI);
        Singleton<DataCenter>.Ins.m_PlayerData.IsAutoMode = false;

        // CalculRank must run before the request is built, because appraise reads combatData.rank.
        CalculRank();
        FriendPvPResult_Request Result = new FriendPvPResult_Request();
        // The result field is FriendMG's current result cast to int at send time, not a fixed
        // value.
        Result.result = (int)Singleton<FriendMG>.Ins.currentBattleResult();
        Result.appraise = combatData.rank;
        Result.targetuid = Singleton<DataCenter>.Ins.m_FriendData.m_ChallengePlayer.PlayerId;
        Result.costtime = combatData.secondUsed;
        BaseMonoMG<NetMG>.Ins.SendToMainSrv<FriendPvPResult_Request>(NetProtocol.CP_FRIEND_PVP_RESULT, Result);

        combatData.isWon = false;
    }

    protected virtual void PlayerWon()
    {

        _StopAllEvent();

        SendEventToCombat(CombatEvent.Role_Controller_Disable);
        SendEventToCombat(CombatEvent.UI_Hide_AllUI);
		Singleton<DataCenter>.Ins.m_PlayerData.IsAutoMode = false;

        // The rank is computed before the request is built, as in PlayerFailed, so appraise
        // carries the fresh rank.
        CalculRank();

        FriendPvPResult_Request Result = new FriendPvPResult_Request();
        Result.result = (int)Singleton<FriendMG>.Ins.currentBattleResult();
        Result.appraise = combatData.rank;
        Result.targetuid = Singleton<DataCenter>.Ins.m_FriendData.m_ChallengePlayer.PlayerId;
        Result.costtime = combatData.secondUsed;
        BaseMonoMG<NetMG>.Ins.SendToMainSrv<FriendPvPResult_Request>(NetProtocol.CP_FRIEND_PVP_RESULT, Result);

        // isWon is set only after the result has been sent.
        combatData.isWon = true;
    }
}
