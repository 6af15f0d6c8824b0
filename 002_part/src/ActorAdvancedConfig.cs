/// <summary>
/// One row of the "ActorAdvanced" table; the fields are filled by ActorAdvancedTable in column order.
/// </summary>
public class ActorAdvancedConfig
{
    public int ID;
    /// <summary>The ActorCommon id of the actor advanced.</summary>
    public int ActorID;
    public int EvolveStar;
    /// <summary>The AvatarEquipment row the actor is drawn with at that star.</summary>
    public int ActorResource;

    public ActorAdvancedConfig()
    {
    }
}
