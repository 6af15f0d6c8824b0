/*
 * Warms up a level's resources over several frames. It loads the Lua scripts and a flash effect
 * first, then each combat actor's avatar and skills, then the monsters of the first produce range,
 * and sets PreLoadRes.s_PreLoad when done. SilentLoad keeps loading the later monster ranges until
 * GetProduceMonsterIDs returns null, then clears its list and destroys its GameObject. Animation,
 * birth and effect names go into m_AlreadyResList, so each is requested once per instance. Skill
 * effects resolve through the main skill config and then, by skill type, through the normal,
 * active or preload tables into bind or fly effect ids.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NormalLevelPreLoad : MonoBehaviour 
{
	/// <summary>
	/// One shared list of names across all loaders, mixing animation names and effect file names.
	/// </summary>
	protected List<string> m_AlreadyResList = new List<string>();
    /// <summary>
    /// Read during field initialization, so the skill preload table must be loaded before this
    /// component is added.
    /// </summary>
    protected Dictionary<int, SkillPreLoadConfig> m_Table = Singleton<ConfigMG>.Ins.m_SkillPreLoadTable.GetConfig();
	
    void Start()
    {
        // Keeps the object through scene loads so SilentLoad can go on in the level.
        DontDestroyOnLoad(this);
    }

    public IEnumerator PreLoad()
    {
        LoadCommon();

		// Each yield spreads the work so that one actor or monster loads per frame.
		yield return null;

        foreach (KeyValuePair<int, ActorData> _Pair in Singleton<DataCenter>.Ins.m_CombatData.m_CombatActorDatas)
        {
            LoadPlayer(_Pair.Key);

			yield return null;
        }
	
        // Only the first range (0, 3) loads here; SilentLoad starts at the next range.
        List<int> _iIDArray = SceneManager.Ins.GetProduceMonsterIDs(0, 3);
        if (_iIDArray != null)
        {
            foreach (int _ID in _iIDArray)
            {
                LoadMonster(_ID);

                yield return null;
            }
        }

        PreLoadRes.s_PreLoad = true;

		yield return null;
	}

	public virtual IEnumerator SilentLoad()
	{
		int iCount = 1;
		
		// The arguments are evaluated left to right, so with iCount 1 the call is (3, 6) and
		// iCount becomes 2. The next call is (6, 9), and so on.
		List<int> _iIDArray = SceneManager.Ins.GetProduceMonsterIDs(3 * iCount++, 3 * iCount);
		// Only a null result stops the loop; an empty list just moves on to the next range.
		while (_iIDArray != null)
		{
			foreach (int _ID in _iIDArray)
			{
				LoadMonster(_ID);

				yield return null;
			}
			
			_iIDArray = SceneManager.Ins.GetProduceMonsterIDs(3 * iCount++, 3 * iCount);
		}
		
        /*******destroy full load component and objects********/
        m_AlreadyResList.Clear();
        Destroy(gameObject);
		
		yield return null;
	}

    void LoadCommon()
    {
		//load lua script
		CsLua.PreloadLuaScript();

        //SkillPrepare Flash Effect
        string _EffectName = Singleton<ConfigMG>.Ins.m_SettingTable.GetConfigByKey("SkillPrepareFlashEffect").Value;
        // This load is not checked against the list; the name is added afterwards so later effect
        // loads skip it.
        DynamicResourceMG.Ins.WWWLoadAssetbundlePrefab("Effect/prefab/" + _EffectName, typeof(GameObject));
        m_AlreadyResList.Add(_EffectName);
    }

    /// <summary>
    /// The role of a combat actor, else of the player's hero of that id; the indexer throws on any
    /// other key.
    /// </summary>
    protected void LoadPlayer(int _uID)
    {
        int _AvatarID = 0;
        ActorData _Actor;
        RoleData _RoleData = Singleton<DataCenter>.Ins.m_CombatData.m_CombatActorDatas.TryGetValue(_uID, out _Actor) ? _Actor._OriginDatas : Singleton<DataCenter>.Ins.m_PlayerData.m_RoleDatas[_uID];
        
        // An avatar gear on the role takes priority.
        if(_RoleData._Gears != null){
            _RoleData._Gears.TryGetValue(GearType.Avatar, out _AvatarID);
        }
        
        // With no avatar gear, the avatar falls back to the ActorResource of the advanced config
        // chosen by config id and evolve star.
        if (_AvatarID == 0)
        {
            int _ActorAdvancedID = RoleDataMG.GetActorAdvancedIdByEvolveStar(_RoleData._ConfigId, _RoleData.GetEvoloveStar());
            ActorAdvancedConfig _Config = Singleton<ConfigMG>.Ins.m_ActorAdvancedTable.GetConfigByKey(_ActorAdvancedID);
            _AvatarID = _Config.ActorResource;
        }

        LoadAvata(_AvatarID);

        LoadSkills(_RoleData._ConfigId);
    }

    void LoadMonster(int _iConfig)
    { 
        // Monsters always use their default avatar and also load a birth effect, which players do
        // not.
        int _AvatarID = Singleton<ConfigMG>.Ins.m_ActorCommonTable.GetConfigByKey(_iConfig).DefaultAvatarID;

        LoadAvata(_AvatarID);
		
		LoadBirth(_iConfig);

        LoadSkills(_iConfig);
    }
	
	void LoadAvata(int _ConfigID)
	{
		string _AniFileName = Singleton<ConfigMG>.Ins.m_AvatarEquipmentTable.GetConfigByKey(_ConfigID).AnimationName;
	   	// Duplicates are detected by animation name alone, and the atlas is loaded together with
	   	// it.
	   	if (m_AlreadyResList.Contains(_AniFileName))
		{
			return;
		}
		m_AlreadyResList.Add(_AniFileName);
		
		string _AtalsFileName = Singleton<ConfigMG>.Ins.m_AvatarEquipmentTable.GetConfigByKey(_ConfigID).ResAtalasName;
		
		DBAnimationMG.Instance.preloadSkeletonAndAtlas(_AtalsFileName, _AniFileName);
	}
	
	void LoadBirth(int _ConfigID)
	{
		string _BirthEffect = Singleton<ConfigMG>.Ins.m_ActorCommonTable.GetConfigByKey(_ConfigID).BirthEffect;
		if (m_AlreadyResList.Contains(_BirthEffect))
		{
			return;
		}
		m_AlreadyResList.Add(_BirthEffect);
		
		DynamicResourceMG.Ins.WWWLoadAssetbundlePrefab("Effect/prefab/" + _BirthEffect, typeof(GameObject));
	}

    void LoadSkills(int _ActorConfigID)
    {
        //default skill attack
        int _DefaultSkill = Singleton<ConfigMG>.Ins.m_ActorCommonTable.GetConfigByKey(_ActorConfigID).DefaultAttackID;
        LoadSkill(_DefaultSkill);

        //skills
        int _SkillID = Singleton<ConfigMG>.Ins.m_ActorCommonTable.GetConfigByKey(_ActorConfigID).SkillID;
        // A SkillID of 0 means only the default attack is loaded.
        if (_SkillID == 0)
            return;

        ActorSkillConfig _ActorSkillConfig = Singleton<ConfigMG>.Ins.m_ActorSkillTable.GetConfigByKey(_SkillID);

        // All eleven slots are passed on, and LoadSkill returns early for any slot that is 0.
        LoadSkill(_ActorSkillConfig.Skill1ID);
        LoadSkill(_ActorSkillConfig.Skill2ID);
        LoadSkill(_ActorSkillConfig.Skill3ID);
        LoadSkill(_ActorSkillConfig.Skill4ID);
        LoadSkill(_ActorSkillConfig.Skill5ID);
        LoadSkill(_ActorSkillConfig.Skill6ID);
        LoadSkill(_ActorSkillConfig.Skill7ID);
        LoadSkill(_ActorSkillConfig.Skill8ID);
        LoadSkill(_ActorSkillConfig.Skill9ID);
        LoadSkill(_ActorSkillConfig.Skill10ID);
        LoadSkill(_ActorSkillConfig.Skill11ID);
    }

    void LoadSkill(int _SkillConfigID)
    {
        if(_SkillConfigID == 0){
            return;
        }
        
        SkillMainConfig _SkillMainConfig = Singleton<ConfigMG>.Ins.m_SkillMainTable.GetConfigByKey(_SkillConfigID);
        int _SubSkillID = _SkillMainConfig.SubSkillID;
        // The skill type decides which table gives the effect ids: normal attacks, the
        // active-skill group, or the preload table for every other type.
        SkillType _SkillType = (SkillType)_SkillMainConfig.SkillType;
        switch (_SkillType)
        {
            case SkillType.SkillAttack:
                {
                    NormalAttackConfig _NormalConfig = Singleton<ConfigMG>.Ins.m_NormalAttackTable.GetConfigByKey(_SubSkillID);
                    LoadEffect(_NormalConfig.StartEffect, EffectStyle.Play_Effect_File_Bind_Object);
                    LoadEffect(_NormalConfig.HitEffect, EffectStyle.Play_Effect_File_Bind_Object);
                    LoadEffect(_NormalConfig.FlyEffect, EffectStyle.Play_Effect_File_Fly_Object);
                }
                break;
            case SkillType.SkillActiveCallSoldier:
            case SkillType.SkillActiveCallElement:
            case SkillType.SkillActiveCallIllusion:
            case SkillType.SkillActiveSwitchPosition:
            case SkillType.SkillActiveAttractEnemy:
            case SkillType.SkillActiveSummonMonsters:
                {
                    ActiveSkillConfig _ActiveConfig = Singleton<ConfigMG>.Ins.m_ActiveSkillTable.GetConfigByKey(_SubSkillID);
                    LoadEffect(_ActiveConfig.StartEffect, EffectStyle.Play_Effect_File_Bind_Object);
                    LoadEffect(_ActiveConfig.HitEffect, EffectStyle.Play_Effect_File_Bind_Object);
                    LoadEffect(_ActiveConfig.FlyEffect, EffectStyle.Play_Effect_File_Fly_Object);
                }
                break;
            default:
                // Other skill types load effects only if the preload table has an entry for this
                // skill id.
                if (!m_Table.ContainsKey(_SkillConfigID))
                    break;

                SkillPreLoadConfig _SkillLoadConfig = m_Table[_SkillConfigID];
                // These values are turned into strings so LoadEffect can parse them the same way
                // as the comma lists.
                LoadEffect(_SkillLoadConfig.BindEffect1.ToString(), EffectStyle.Play_Effect_File_Bind_Object);
                LoadEffect(_SkillLoadConfig.BindEffect2.ToString(), EffectStyle.Play_Effect_File_Bind_Object);
                LoadEffect(_SkillLoadConfig.BindEffect3.ToString(), EffectStyle.Play_Effect_File_Bind_Object);
                LoadEffect(_SkillLoadConfig.FlyEffect1.ToString(), EffectStyle.Play_Effect_File_Fly_Object);
                LoadEffect(_SkillLoadConfig.FlyEffect2.ToString(), EffectStyle.Play_Effect_File_Fly_Object);
                break;
        }
    }

    void LoadEffect(string _EffectStr, EffectStyle _Style)
    {
        // The string is a comma-separated list of effect ids. For example, "12,0,34" loads ids 12
        // and 34 and skips 0. Convert.ToInt32 throws on any part that is not a number.
        if (string.Empty == _EffectStr || "0" == _EffectStr)
        {
            return;
        }
        int _EffectConfigID = 0;
        string _EffectFileName;
        string[] _ConfigArray = _EffectStr.Split(',');
        foreach(string _ConfigStr in _ConfigArray)
        {
            _EffectConfigID = System.Convert.ToInt32(_ConfigStr);

            if (_EffectConfigID == 0)
            {
                continue;
            }

            // The style picks the table: bind effects or fly effects.
            if (_Style == EffectStyle.Play_Effect_File_Bind_Object)
            {
                _EffectFileName = Singleton<ConfigMG>.Ins.m_SkillBindEffectTable.GetConfigByKey(_EffectConfigID).EffectName;
            }
            else
            {
                _EffectFileName = Singleton<ConfigMG>.Ins.m_SkillFlyEffectTable.GetConfigByKey(_EffectConfigID).EffectName;
            }

            // Duplicates are checked by file name, so two ids that map to the same file load it
            // once.
            if (m_AlreadyResList.Contains(_EffectFileName))
            {
                continue;
            }
            m_AlreadyResList.Add(_EffectFileName);

            DynamicResourceMG.Ins.WWWLoadAssetbundlePrefab("Effect/prefab/" + _EffectFileName, typeof(GameObject));
        }
    }
}
