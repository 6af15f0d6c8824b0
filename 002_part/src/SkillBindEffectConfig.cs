/// <summary>
/// One row of the "SkillBindEffect" table; the fields are filled by SkillBindEffectTable in column order.
/// </summary>
public class SkillBindEffectConfig
{
    public int ID;
    /// <summary>The effect prefab under Effect/prefab.</summary>
    public string EffectName;

    public SkillBindEffectConfig()
    {
    }
}
