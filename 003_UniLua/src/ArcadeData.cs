using System.Collections.Generic;

/// <summary>
/// The arcade: whether the player is in it, its team, and the HP its heroes have left.
/// </summary>
public class ArcadeData
{
    public bool isInArcade;
    public List<RoleData> choosedRole = new List<RoleData>();
    /// <summary>The HP left, by hero id.</summary>
    public Dictionary<int, int> m_MyRealTimeHP = new Dictionary<int, int>();
}
