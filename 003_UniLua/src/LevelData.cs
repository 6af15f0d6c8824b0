using System.Collections.Generic;

/// <summary>
/// The player's progress through the levels: the stars won in each level, and each level's state.
/// </summary>
public class LevelData
{
    public Dictionary<int, int> m_LevelStars;
    public Dictionary<int, LevelInfo> levelInfos;

    public void initialize()
    {
        m_LevelStars = new Dictionary<int, int>();
        levelInfos = new Dictionary<int, LevelInfo>();
    }
}
