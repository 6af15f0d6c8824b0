/// <summary>
/// The kinds of figure the arcade victory panel shows, each with its icon.
/// </summary>
public enum TypeArcadeIcon
{
    MonsterKilled,
    GoldEarned,
    ExpEarned,
    ScoreEarned,
}
