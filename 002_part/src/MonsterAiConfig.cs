/// <summary>
/// One row of the MonsterAi table, filled from 22 cells in field order. Complete, AutoSkill,
/// Condition and ConditionAction hold raw cell text; the rest are parsed ints.
/// </summary>
public class MonsterAiConfig
{
    public int ID;
    public int MonsterID;
    public int Counter;
    public int HatredPoints;
    public int CounterCD;
    public int Scaler;
    public int ScalerType;
    public int Points;
    public string Complete;
    public int Hatred1;
    public int SkillRule;
    public string AutoSkill;
    public int SkillStartCD;
    public int SkillCD;
    public int StartRule;
    public int StartAction;
    public int OverAction;
    public string Condition;
    public string ConditionAction;
    public int DialogueID;
    public int DefenseRange;
    public int DefenseRange2;

    public MonsterAiConfig()
    {
    }
}
