/// <summary>
/// The state of one level for the player.
/// </summary>
public class LevelInfo
{
    /// <summary>Whether the level is still closed to the player.</summary>
    public bool isLocked;
    /// <summary>Whether the player has passed the level.</summary>
    public bool isPassed;
}
