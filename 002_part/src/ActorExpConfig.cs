/// <summary>
/// One row of the "ActorExp" table; the fields are filled by ActorExpTable in column order.
/// </summary>
public class ActorExpConfig
{
    /// <summary>110000000 + the hero level.</summary>
    public int ID;
    /// <summary>The exp that fills the level.</summary>
    public int LevelExp;

    public ActorExpConfig()
    {
    }
}
