/// <summary>
/// One row of the "ActorSkill" table; the fields are filled by ActorSkillTable in column order.
/// </summary>
public class ActorSkillConfig
{
    public int ID;
    public int Skill1ID;
    public int Skill2ID;
    public int Skill3ID;
    public int Skill4ID;
    public int Skill5ID;
    public int Skill6ID;
    public int Skill7ID;
    public int Skill8ID;
    public int Skill9ID;
    public int Skill10ID;
    public int Skill11ID;

    public ActorSkillConfig()
    {
    }
}
