/// <summary>
/// One MonsterKill row of three int cells, parsed in field order.
/// </summary>
public class MonsterKillConfig
{
    public int ID;
    public int MonsterKill;
    public int KillReward;

    public MonsterKillConfig()
    {
    }
}
