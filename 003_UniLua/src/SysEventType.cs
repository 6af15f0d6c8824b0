/// <summary>
/// Events of the game's systems.
/// </summary>
public enum SysEventType
{
    UISys_EnableUI,
    QuestSys_UpdateData,
}
