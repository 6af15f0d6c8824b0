using System.Collections.Generic;

/// <summary>
/// The player's progress through the levels: the stars won in each level.
/// </summary>
public class LevelData
{
    public Dictionary<int, int> m_LevelStars;

    public void initialize()
    {
        m_LevelStars = new Dictionary<int, int>();
    }
}
