/// <summary>
/// The cool-down of one of a fighting hero's skills: the seconds left before it can be cast again
/// (0 or less: ready).
/// </summary>
public class SkillCDData
{
    public float SkillCDCount;
}
