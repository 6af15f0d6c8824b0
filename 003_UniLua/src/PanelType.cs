/// <summary>
/// The game's systems as their panels show (posted with SysEventType.UISys_EnableUI); a JumpInterface
/// row names the system to jump to by this value.
/// </summary>
public enum PanelType
{
    Default = 0,
    Level,
    MainLandScape,
    Friend,
    Log,
    Charge,
    GetGoodsWay,
}
