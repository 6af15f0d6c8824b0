/// <summary>
/// One row of the "Level" table; the fields are filled by LevelTable in column order.
/// </summary>
public class LevelConfig
{
    public int ID;
    /// <summary>The seconds the level may last; 0 for no limit.</summary>
    public int TimeLimit;
    /// <summary>The ActorCommon ids of the monsters its scene produces, in order, split by commas.</summary>
    public string Monsters;

    public LevelConfig()
    {
    }
}
