/// <summary>
/// One row of the "StoryEffect" table; the fields are filled by StoryEffectTable in column order.
/// </summary>
public class StoryEffectConfig
{
    public int ID;
    /// <summary>The effect's prefab under Effect/prefab.</summary>
    public string EffectName;

    public StoryEffectConfig()
    {
    }
}
