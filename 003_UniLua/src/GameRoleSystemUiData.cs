/*
 * Holds the hired heroes, the four-seat teams for several battle modes and the unlock costs of
 * twelve recruit grids. Initialize() resets all of it. The Initialize(Cmd.Role_Reponse) overload
 * then refills it from the server. AddHireHero, UpdateHireHero and RemoveHireHero keep
 * DataCenter's m_PlayerData.m_RoleDatas and m_CombatData.m_CombatActorDatas, both keyed by heroID,
 * in step with the hire list.
 */
using System.Collections.Generic;
using ClientProtocol;
using Cmd;
using UnityEngine;

public class RoleUiData
{
    public string ani_name;
    public int LV;
    public int heroID;
}

public class OutFightTeam
{
    public int sit1_heroID;
    public int sit2_heroID;
    public int sit3_heroID;
    public int sit4_heroID;
}

public class RoleGridInfo
{
    public int OpenLockMoney;
    public bool IsOpenLock;
}

public class GameRoleSystemUiData
{
	/// <summary>
	/// One flag per seat; Initialize() sets all four to true.
	/// </summary>
	public bool[] mOutFightGrid = new bool[4];
    public MainSceneUiScript mainscene;
    public List<RoleData> mHireHeroList;
    /// <summary>
    /// Twelve positions, which Initialize() creates zeroed.
    /// </summary>
    public Vector3[] mRoleGridDictionary; 
    public GameObject[] m_OutFightDictionary;

    // Grid代表位置，这里面表示的是HeroId
    public OutFightTeam mOutFightTeam;
    public OutFightTeam mYuanzhengOutFightTeam;
    public OutFightTeam mArenaOutFightTeam;
    public OutFightTeam mArcadeOutFightTeam;

    public Cmd.HeroList_Response mAllheroList;
    /// <summary>
    /// Setting keys UnlockRecruit1 to UnlockRecruit12, built by Initialize().
    /// </summary>
    private string[] RoleGridD;
    public List<RoleGridInfo> mRoleGridInfoList;
    public int hasOpenLockNum;
    public HeroType selectHeroType;
    public int CurrentSelectHero;

    public void Initialize()
    {
        mRoleGridInfoList = new List<RoleGridInfo>();
        mAllheroList = new HeroList_Response();
        mOutFightTeam = new OutFightTeam();
        mYuanzhengOutFightTeam = new OutFightTeam();
        mArenaOutFightTeam = new OutFightTeam();
        mArcadeOutFightTeam = new OutFightTeam();
        mRoleGridDictionary = new Vector3[12];
        mHireHeroList = new List<RoleData>();
        m_OutFightDictionary = new GameObject[4];
        mHireHeroList.Clear();
        mOutFightGrid[0] = true;
        mOutFightGrid[1] = true;
        mOutFightGrid[2] = true;
        mOutFightGrid[3] = true;
        mRoleGridInfoList.Clear();
        RoleGridD = new string[12];
        for (int i = 0; i < 12; ++i )
        {
            RoleGridD[i] = "UnlockRecruit" + (i + 1).ToString();
            // A missing key is skipped, so the list holds only the rows found and its indexes
            // shift past any gap: if key 3 is missing, index 2 holds grid 4.
            if (!Singleton<ConfigMG>.Ins.m_SettingTable.GetConfig().ContainsKey(RoleGridD[i]))
                continue;
            SettingConfig ConfigInn = Singleton<ConfigMG>.Ins.m_SettingTable.GetConfigByKey(RoleGridD[i]);
            RoleGridInfo InfoInn = new RoleGridInfo();
            // int.Parse throws on a value that is not an integer; a cost of 0 means the grid
            // starts open.
            InfoInn.OpenLockMoney = int.Parse(ConfigInn.Value);
            if (InfoInn.OpenLockMoney == 0)
            {
                InfoInn.IsOpenLock = true;
            }
            else
            {
                InfoInn.IsOpenLock = false;
            }
            mRoleGridInfoList.Add(InfoInn);
        }
        
    }

    /// <summary>
    /// Initializes afresh, then takes the player's heroes from the role reply: each is hired (its
    /// role and combat actor with it), the seats of each type's team are laid out, and the ordinary
    /// team is the heroes of its seats.
    /// </summary>
    public void Initialize(Cmd.Role_Reponse role)
    {
        Initialize();
        foreach (Cmd.Hero_Response hero in role.herolist)
        {
            RoleData data = RoleDataMG.GetRoleDataForPlayer(hero.herotid, hero.herolv);
            // Quality, quality exp and star level are applied before AddHireHero, which builds the
            // combat actor from the role as it stands at that point.
            data.SetQuality(hero.quality, true);
            data.expQuality = hero.qualexp;
            data.SetEvoloveStar(hero.advlv);
            AddHireHero(data);
        }
        foreach (Cmd.Team_Response team in role.teamlist)
        {
            OutFightTeam seats = new OutFightTeam { sit1_heroID = team.sit_1, sit2_heroID = team.sit_2, sit3_heroID = team.sit_3, sit4_heroID = team.sit_4 };
            // Team types not listed here keep the empty teams that Initialize() just created, and
            // a later team of the same type replaces an earlier one.
            switch (team.type)
            {
                case TeamType.Normal: mOutFightTeam = seats; break;
                case TeamType.Yuanzheng: mYuanzhengOutFightTeam = seats; break;
                case TeamType.ChuZhan: mArenaOutFightTeam = seats; break;
                case TeamType.WuJinChiJie: mArcadeOutFightTeam = seats; break;
            }
        }
        PlayerData player = Singleton<DataCenter>.Ins.m_PlayerData;
        player.choosedRole = new List<RoleData>();
        // Keeps seat order 1 to 4 and skips ids not found in m_RoleDatas, so the list may hold
        // fewer than four heroes.
        foreach (int heroId in new[] { mOutFightTeam.sit1_heroID, mOutFightTeam.sit2_heroID, mOutFightTeam.sit3_heroID, mOutFightTeam.sit4_heroID })
            if (player.m_RoleDatas.ContainsKey(heroId))
                player.choosedRole.Add(player.m_RoleDatas[heroId]);
    }

    public Cmd.Hero_Response GetHero_ResponseByHeroId(int heroId)
    {
        // Returns the first entry whose herotid matches, or null if none does; AddHireHero fills
        // herotid from _ConfigId, not from heroID.
        foreach(var item in mAllheroList.list)
        {
            if(item.herotid == heroId)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// Appends to the hire list and to all the heroes, and replaces any player role and combat actor
    /// already held under heroID. Needs m_CombatData to exist.
    /// </summary>
    public void AddHireHero(RoleData role)
    {
        mHireHeroList.Add(role);
        // Only star level, config id and level are copied into the summary entry.
        Cmd.Hero_Response hir = new Cmd.Hero_Response();
        hir.advlv = role.GetEvoloveStar();
        hir.herotid = role._ConfigId;
        hir.herolv = role._Level;
        mAllheroList.list.Add(hir);
		Singleton<DataCenter>.Ins.m_PlayerData.m_RoleDatas[role.heroID] = role;
        ActorData combatData = new ActorData(role);
		Singleton<DataCenter>.Ins.m_CombatData.m_CombatActorDatas[role.heroID] = combatData;

    }
    public void UpdateHireHero(RoleData role)
    {
        // Replaces the role and rebuilds its combat actor, but leaves mHireHeroList and
        // mAllheroList as they were.
        DataCenter.Ins.m_PlayerData.m_RoleDatas[role.heroID] = role;
        Singleton<DataCenter>.Ins.m_CombatData.m_CombatActorDatas[role.heroID] = new ActorData(role);
    }
    public void RemoveHireHero(int typeGear)
    {
        // typeGear is an index into mHireHeroList, not a hero id, and an index out of range throws
        // before anything is removed. The hero's entry in mAllheroList is kept.
        int heroID = mHireHeroList[typeGear].heroID;
        mHireHeroList.RemoveAt(typeGear);
		if (Singleton<DataCenter>.Ins.m_CombatData.m_CombatActorDatas.ContainsKey(heroID))
        {
            Singleton<DataCenter>.Ins.m_CombatData.m_CombatActorDatas.Remove(heroID);
		}
		if (Singleton<DataCenter>.Ins.m_PlayerData.m_RoleDatas.ContainsKey (heroID))
		{
		    Singleton<DataCenter>.Ins.m_PlayerData.m_RoleDatas.Remove(heroID);
		}        
    }
}
