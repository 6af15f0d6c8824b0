/// <summary>
/// One row of the "ActiveSkill" table; the fields are filled by ActiveSkillTable in column order.
/// </summary>
public class ActiveSkillConfig
{
    public int ID;
    /// <summary>Bound effects, as SkillBindEffect ids split by commas.</summary>
    public string StartEffect;
    public string HitEffect;
    /// <summary>Flying effects, as SkillFlyEffect ids split by commas.</summary>
    public string FlyEffect;

    public ActiveSkillConfig()
    {
    }
}
