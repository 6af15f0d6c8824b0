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
}
