using System.Collections.Generic;

/// <summary>
/// The ranking challenge: whether the player is in one, its team and its opponent.
/// </summary>
public class ChallengeData
{
    public bool isInChallenge;
    public List<RoleData> choosedRole = new List<RoleData>();
    public PlayerData m_ChallengePlayer;
}
