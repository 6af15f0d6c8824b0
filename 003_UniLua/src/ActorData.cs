using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A hero as it fights: built from its role, under its uid (the hero id). The fight (not among
/// these files) sets its side, what it is, its object, what it dealt and healed, the level and exp
/// the level's end brings it, its skills' cool-downs and its target.
/// </summary>
public class ActorData
{
    public RoleData _OriginDatas;
    public bool isDead;
    public List<SkillCDData> _SkillCDList = new List<SkillCDData>();
    /// <summary>The uid of the actor it attacks.</summary>
    public int _TargetUID;
    public int _Uid;
    /// <summary>1: the player's side, 2: the enemy's.</summary>
    public int _Team;
    public ActorMark _Mark;
    /// <summary>The actor whose buff this is (for a scene buff).</summary>
    public int _DelivererId;
    public Transform _Transform;
    public int _DamageValue;
    public int _TreatValue;
    public int _TargetLevel;
    public int _TargetExp;
    public int _expToAdd;

    public ActorData(RoleData role)
    {
        _OriginDatas = role;
        _Uid = role.heroID;
    }
}
