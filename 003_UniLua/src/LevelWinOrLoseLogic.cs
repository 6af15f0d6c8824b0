using UnityEngine;

/// <summary>
/// How a level ends. While it runs, its time used counts up and its time limit down in the combat
/// data; a limit running out ends the level and fails it (Level_Failed to the logics). The win
/// panel shows when asked (the arcade victory panel in the arcade modes), and the level is won. A
/// mode's subclass decides its results.
/// </summary>
public class LevelWinOrLoseLogic : iCombatLogic
{
    private bool m_Stopped;
    private float m_Seconds;

    void Update()
    {
        CombatData combat = Singleton<DataCenter>.Ins.m_CombatData;
        if (m_Stopped || combat.isEnd)
            return;
        m_Seconds += Time.deltaTime;
        combat.secondUsed = (int)System.Math.Round(m_Seconds);
        if (combat.TimeCountDownInSec <= 0)
            return;
        combat.TimeCountDownInSec = System.Math.Max(0f, combat.TimeCountDownInSec - Time.deltaTime);
        if (combat.TimeCountDownInSec == 0)
        {
            combat.isEnd = true;
            DebugEx.Info("Level " + combat.m_LevelConfig.ID + ": the time is up");
            SendEventToLogic(CombatEvent.Level_Failed, 0, null);
        }
    }

    public override bool OnRecvEvent(CombatEvent eventName, int targetid, object data, delEventFinished onfinish = null)
    {
        if (eventName == CombatEvent.UI_Show_Win_Panel)
        {
            Singleton<DataCenter>.Ins.m_CombatData.isWon = true;
            UiFactory.Ins.ShowModalUI(IsArcade(Singleton<DataCenter>.Ins.m_CombatData.m_Mode) ? UiPrefabName.ArcadeVictoryPanel : UiPrefabName.LevelVictoryPanel);
        }
        return false;
    }

    private static bool IsArcade(LevelMode mode)
    {
        return mode == LevelMode.Arcade || mode == LevelMode.GiantChallenge || mode == LevelMode.GoblinChallenge || mode == LevelMode.GuildBoss;
    }

    protected void SendEventToLogic(CombatEvent eventName, int targetid, object data)
    {
        ClientLogic.Ins.SendEventToLogic(eventName, targetid, data);
    }

    /// <summary>Sends the event to every combat object, not to the logics.</summary>
    protected void SendEventToCombat(CombatEvent eventName, object data = null)
    {
        CombatSystem.Ins.SendEventToCombat(eventName, null, data);
    }

    /// <summary>Stops the level's clock: the time used and the time limit no longer count.</summary>
    protected void _StopAllEvent()
    {
        m_Stopped = true;
    }

    protected void playFailureMusic()
    {
        SoundManager.Ins.PlayBackgroundAudio("Wave/Music/music_failure.mp3");
    }

    /// <summary>
    /// Rates the fight in stars, in the combat data's rank: 3 when it took a third of the level's
    /// time limit or less (or the level has none), 2 for two thirds, else 1.
    /// </summary>
    protected void CalculRank()
    {
        CombatData combat = Singleton<DataCenter>.Ins.m_CombatData;
        int limit = combat.m_LevelConfig.TimeLimit;
        combat.rank = limit <= 0 || combat.secondUsed * 3 <= limit ? 3 : combat.secondUsed * 3 <= limit * 2 ? 2 : 1;
    }
}
