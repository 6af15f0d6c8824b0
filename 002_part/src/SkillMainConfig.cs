/// <summary>
/// One row of the "SkillMain" table; the fields are filled by SkillMainTable in column order.
/// </summary>
public class SkillMainConfig
{
    public int ID;
    /// <summary>A SkillType.</summary>
    public int SkillType;
    /// <summary>The row of the skill type's own table (NormalAttack or ActiveSkill).</summary>
    public int SubSkillID;
    /// <summary>The text key of the skill's name.</summary>
    public string Name;

    public SkillMainConfig()
    {
    }
}
