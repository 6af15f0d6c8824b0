/// <summary>
/// How an alert's message is shown: by its message id alone, or with the text and flags that its
/// CombatEventData carries.
/// </summary>
public enum GameAlertType
{
    kPopNormal,
    kPopWithCombatEventData,
}
