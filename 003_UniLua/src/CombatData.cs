using System.Collections.Generic;

/// <summary>
/// The heroes as they fight, by hero id, and the level being played: its mode and design row, how
/// it stands, its time left and used, its rank, the monsters killed and what the level's end
/// brought (its reward items, the exp of a giant challenge, the score of an arcade level).
/// </summary>
public class CombatData
{
    public Dictionary<int, ActorData> m_CombatActorDatas = new Dictionary<int, ActorData>();
    public LevelMode m_Mode;
    public LevelConfig m_LevelConfig;
    public bool isEnd;
    public bool isWon;
    /// <summary>The stars the fight is rated (see LevelWinOrLoseLogic.CalculRank).</summary>
    public int rank;
    /// <summary>The seconds played, rounded.</summary>
    public int secondUsed;
    /// <summary>Seconds left before the level's time limit; 0 when it has none (or it ran out).</summary>
    public float TimeCountDownInSec;
    public int killed;
    public List<Cmd.EmailItem_Response> rewardItem = new List<Cmd.EmailItem_Response>();
    public int expBossChallange;
    public int ScoreEarned;
}
