using System.Collections.Generic;

/// <summary>A hero's skills: the level of each talent skill, by the skill's id.</summary>
public class RoleSkillDatas
{
    private readonly Dictionary<int, int> m_TalentLevels = new Dictionary<int, int>();

    public void SetTalentSkillLevel(int skillId, int level)
    {
        m_TalentLevels[skillId] = level;
    }
}
