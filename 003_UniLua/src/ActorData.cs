using System.Collections.Generic;

/// <summary>
/// A hero as it fights: built from its role; the fight keeps its skills' cool-downs and its
/// target.
/// </summary>
public class ActorData
{
    public RoleData _OriginDatas;
    public bool isDead;
    public List<SkillCDData> _SkillCDList = new List<SkillCDData>();
    /// <summary>The uid of the actor it attacks.</summary>
    public int _TargetUID;

    public ActorData(RoleData role)
    {
        _OriginDatas = role;
    }
}
