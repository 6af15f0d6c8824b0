/// <summary>
/// One row of the "ActorCommon" table; the fields are filled by ActorCommonTable in column order.
/// </summary>
public class ActorCommonConfig
{
    public int ID;
    public string Name;
    public string Describe;
    public string ImageAtlas;
    public string ImageIcon;
    public string InsetAtlas;
    public string Inset;
    /// <summary>The AvatarEquipment row the actor is drawn with.</summary>
    public int DefaultAvatarID;
    /// <summary>The effect prefab it appears with.</summary>
    public string BirthEffect;
    /// <summary>The SkillMain row of its attack.</summary>
    public int DefaultAttackID;
    /// <summary>Its ActorSkill row; 0 for none.</summary>
    public int SkillID;

    public ActorCommonConfig()
    {
    }
}
