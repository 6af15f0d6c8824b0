using System.Collections.Generic;

/// <summary>
/// The expedition: whether the player is in one, its team and its opponent.
/// </summary>
public class YuanzhengData
{
    public bool isInYuanzheng;
    public List<RoleData> choosedRole = new List<RoleData>();
    public PlayerData m_ChallengePlayer;
    public Cmd.SimpleRoleInfo m_SimpleRoleInfo;
}
