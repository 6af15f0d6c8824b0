using System.Collections.Generic;

/// <summary>
/// The player: the role, its VIP state and its heroes.
/// </summary>
public class PlayerData
{
    public int PlayerId;
    public string PlayerName;
    public int VIPLevel;
    public int VIPexp;
    public int gold;
    public int token;
    public int _CorpsLevel;
    public int _CorpsExp;
    public int _LastMainQuest;
    public int LevelMopupCDTimeStamp;
    public int m_LastNewbies;
    public int m_authcard;
    public int m_authtime;
    public int finalSkillId;
    public int finalSkillLv;
    public int renameCount;
    public int headIconID;
    public List<RoleData> choosedRole = new List<RoleData>();
    public Dictionary<int, RoleData> m_RoleDatas;
    /// <summary>The player's items by their idx.</summary>
    public Dictionary<int, ItemData> m_ItemDatas;
    /// <summary>The arcade (challenge) points spent; -10000 until the count is first taken.</summary>
    public int ConmuseArcadePoint;
    /// <summary>Whether the fight plays itself (as a friend duel does).</summary>
    public bool IsAutoMode;

    /// <summary>Starts the player with no heroes and an empty team.</summary>
    public void initialize()
    {
        choosedRole = new List<RoleData>();
        m_RoleDatas = new Dictionary<int, RoleData>();
        m_ItemDatas = new Dictionary<int, ItemData>();
        ConmuseArcadePoint = -10000;
    }
}
