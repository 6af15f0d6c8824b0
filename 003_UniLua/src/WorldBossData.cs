/// <summary>
/// The world boss's data.
/// </summary>
public class WorldBossData
{
}
