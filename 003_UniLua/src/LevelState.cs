/// <summary>
/// The steps LevelMG switches a level through: preparing (and entering) it, and finishing it.
/// </summary>
public enum LevelState
{
    PrepareLevel,
    FinishOneLevel,
}
