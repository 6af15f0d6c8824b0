using System.Collections.Generic;

/// <summary>
/// The expedition: whether the player is in one, its team and its opponent, the tower reached, the
/// opponents (one for each two towers) and the HP that the heroes of both sides have left.
/// </summary>
public class YuanzhengData
{
    public bool isInYuanzheng;
    public List<RoleData> choosedRole = new List<RoleData>();
    public PlayerData m_ChallengePlayer;
    public Cmd.SimpleRoleInfo m_SimpleRoleInfo;
    public int currentTowerIdx;
    /// <summary>The opponents' uids, in the order of the towers.</summary>
    public List<int> enemyPlayList = new List<int>();
    /// <summary>The HP left, by hero id: the player's heroes' and the opponent's.</summary>
    public Dictionary<int, int> m_HeroHP = new Dictionary<int, int>();
    public Dictionary<int, int> m_EnemyHeroHP = new Dictionary<int, int>();
}
