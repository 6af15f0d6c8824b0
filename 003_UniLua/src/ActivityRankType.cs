/// <summary>
/// The ranking a rank activity rewards: its condition's target.
/// </summary>
public enum ActivityRankType
{
    GuildRank = 1,
    GuildBossDamageRank = 2,
}
