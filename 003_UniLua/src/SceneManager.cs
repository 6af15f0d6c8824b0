using System.Collections.Generic;

/// <summary>
/// The scene of the level being played: the monsters it produces are the level's Monsters, in order.
/// </summary>
public class SceneManager : Singleton<SceneManager>
{
    /// <summary>The ids of the monsters produced from the index from up to (not with) to; null from past the last one.</summary>
    public List<int> GetProduceMonsterIDs(int from, int to)
    {
        LevelConfig level = Singleton<DataCenter>.Ins.m_CombatData.m_LevelConfig;
        List<int> ids = new List<int>();
        if (!string.IsNullOrEmpty(level.Monsters))
            foreach (string id in level.Monsters.Split(','))
                ids.Add(TypeFunc.GetIntFromString(id));
        if (from >= ids.Count)
            return null;
        return ids.GetRange(from, System.Math.Min(to, ids.Count) - from);
    }
}
