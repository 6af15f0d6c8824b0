/// <summary>
/// The kinds of floating combat text.
/// </summary>
public enum CombatTextType
{
    Attack,
    Crit,
    Dodge,
    Cure,
}
