/// <summary>
/// The list the guild hall's scroll panel shows: one a tab, or none between two tabs.
/// </summary>
public enum EGuildHallLoadType
{
    None,
    LoadMember,
    LoadLog,
    LoadCheck,
    LoadRank,
}
