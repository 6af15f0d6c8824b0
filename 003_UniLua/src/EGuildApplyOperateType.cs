/// <summary>
/// What an officer does with applications to the guild.
/// </summary>
public enum EGuildApplyOperateType
{
    Agree = 1,
    Refuse = 2,
}
