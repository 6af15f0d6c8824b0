/// <summary>
/// One row of the "GameEvent" table: a condition that an event logic counts, its condition type
/// (a GameEventType), the id it concerns (an item, a quality, ...) and the target count.
/// </summary>
public class GameEventConfig
{
    public int ID;
    public int Type;
    public int AdditionalID;
    public int ConditionData;

    public GameEventConfig()
    {
    }
}
