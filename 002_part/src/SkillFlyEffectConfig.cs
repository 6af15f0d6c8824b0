/// <summary>
/// One row of the "SkillFlyEffect" table; the fields are filled by SkillFlyEffectTable in column order.
/// </summary>
public class SkillFlyEffectConfig
{
    public int ID;
    /// <summary>The effect prefab under Effect/prefab.</summary>
    public string EffectName;

    public SkillFlyEffectConfig()
    {
    }
}
