using System.Collections.Generic;

/// <summary>
/// The player's progress through the levels: each level's state.
/// </summary>
public class LevelData
{
    public Dictionary<int, LevelInfo> levelInfos;

    public void initialize()
    {
        levelInfos = new Dictionary<int, LevelInfo>();
    }

    /// <summary>A new state (open, not passed) for each level of the Level table.</summary>
    public void initLevelInfos()
    {
        levelInfos.Clear();
        foreach (int id in Singleton<ConfigMG>.Ins.m_LevelTable.GetConfig().Keys)
            levelInfos[id] = new LevelInfo();
    }
}
