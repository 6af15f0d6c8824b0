/// <summary>
/// The kinds of skills (the SkillMain table's SkillType): a normal attack, the active skills that
/// call or move actors, and any other number for the skills preloaded by the SkillPreLoad table.
/// </summary>
public enum SkillType
{
    SkillAttack = 1,
    SkillActiveCallSoldier,
    SkillActiveCallElement,
    SkillActiveCallIllusion,
    SkillActiveSwitchPosition,
    SkillActiveAttractEnemy,
    SkillActiveSummonMonsters,
}
