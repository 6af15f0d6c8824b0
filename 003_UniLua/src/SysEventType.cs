/// <summary>
/// Events of the game's systems.
/// </summary>
public enum SysEventType
{
    UISys_EnableUI,
    UISys_DisableUI,
    QuestSys_UpdateData,
    GuideSys_FinishSubGuide,
}
