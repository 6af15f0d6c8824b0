using System.Collections.Generic;

/// <summary>
/// The arcade: whether the player is in it, and its team.
/// </summary>
public class ArcadeData
{
    public bool isInArcade;
    public List<RoleData> choosedRole = new List<RoleData>();
}
