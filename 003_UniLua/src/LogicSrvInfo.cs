/// <summary>
/// The game server chosen.
/// </summary>
public class LogicSrvInfo
{
    public int logicServId;
    public string logicServName;
}
