/// <summary>
/// How a fight stands: not decided yet, won or lost (sent to the server as its number).
/// </summary>
public enum COMBATRESULT
{
    None,
    Win,
    Lose,
}
