/*
 * A hero avatar slot in a team-building UI. It shows the hero's icon, name, level, stars and
 * quality colour, and in hero-storage lists it also shows a tick and a gray mask while the hero is
 * in the team. Awake records the icon's prefab scale, fixes the team mode from the DataCenter and
 * ArcadeMG flags, and hides the HP bar and death mark. SetHeroItemData fills the slot and reads
 * the quality stored by an earlier setQuality call. A click moves the hero between the hire list
 * and DataCenter.choosedRole, broadcasts a refresh and sends the four-seat team to the server; in
 * Yuanzheng mode an enemy slot opens a team info panel instead.
 */
using System.Collections.Generic;
using UnityEngine;
using Cmd;

public class HeroAvatarSlot : MonoBehaviour {
	public UITexture Texture;
	public UITexture BgTexture;
    public UITexture TickTexture;
	public UISprite HeroQualitySprite;		//品质等级
	public UILabel HeroDegreeLabel;//等级
	public UILabel HeroNameLabel;//姓名
	
	/// <summary>
	/// SetStars activates the first starNum entries and hides the rest, then centres them on
	/// m_vecStarCenter, spaced by m_fStarInterval.
	/// </summary>
	public List<Transform> m_goStarList;
	public Vector3 m_vecStarCenter;
	public float m_fStarInterval;
    public UITexture GrayTexture;
	
	/// <summary>
	/// m_OutFight and m_IsDead are written by SetHeroItemData only when the slot is in storage, and
	/// OnClick reads them to choose between leaving and joining the team.
	/// </summary>
	public bool m_OutFight;
	public bool m_IsDead;
	/// <summary>
	/// 0 means the slot has not been filled, and setHeroState then does nothing.
	/// </summary>
	public int heroId;
	public bool m_inHeroStorage;
    
    /// <summary>
    /// Both are looked up by child name in Awake and may stay null, so every use checks them first.
    /// </summary>
    private GameObject _hpProgressBar;
    private GameObject _deathMark;
    private Vector3 m_TextureScale;

    private void Awake()
    {
        m_TextureScale = Texture.transform.localScale;
        // _type is fixed here, once, so a slot reflects the mode that was active when it was
        // created.
        setChoosedRoleData();
        UnityUtility.FindChildTraversing(transform, "Progress Bar", ref _hpProgressBar);
        UnityUtility.FindChildTraversing(transform, "DeathMark", ref _deathMark);
        if (null != _hpProgressBar)
		{
            _hpProgressBar.SetActive(false);
		}
        if (null != _deathMark)
		{
            _deathMark.GetComponentInChildren<UILabel>().text = Localization.instance.Get("yuanzheng_005");
            _deathMark.SetActive(false);
		}
    }
    
    private void OnDestroy()
    {
    }
	
	/// <summary>
	/// Null data returns at once, leaving the slot as it was.
	/// </summary>
	public void SetHeroItemData(ShopHeroData data, bool inHeroStorage, bool outFight, bool isDeath = false, bool isEnemy = false, bool showStars = true)
    {	
        if(data == null)
        {
            return;
        }
        // The default argument hides any dead mask left from an earlier fill; it is shown again
        // below only for a dead hero outside the team.
        addDeadMask();
		heroId = data.heroShopConfig.ActorHeroID;
		m_inHeroStorage = inHeroStorage;
		// "{0:D2}" pads 1 to "01", so the icon looked up is the config's ImageIcon name plus "01"
		// in its ImageAtlas.
		string imageEx = string.Format("{0:D2}", 1);
		ActorCommonConfig heroCommonConfig = Singleton<ConfigMG>.Ins.m_ActorCommonTable.GetConfigByKey(data.heroShopConfig.ActorHeroID);
        TexTexture currentTexture = Singleton<TextureAtlasMG>.Ins.getTextureByName(heroCommonConfig.ImageIcon + imageEx, heroCommonConfig.ImageAtlas);
		if (null != currentTexture)
		{
			currentTexture.setUITexture(Texture);
		}
		
		TexTexture bgTexture = Singleton<TextureAtlasMG>.Ins.getTextureByName("button_7", "IconAtlas");
		if (null != bgTexture && null != BgTexture)
		{
			bgTexture.setUITexture(BgTexture);
			BgTexture.transform.localScale = new Vector3(29f, 29f, 1f);
		}
        
        // Scales relative to the prefab's scale, kept at Awake, so a slot filled again keeps its size.
        Vector3 orginalScale = m_TextureScale;
        Texture.transform.localScale = new Vector3(orginalScale.x * 0.7f, orginalScale.y * 0.7f, 1f);
		if (null != HeroNameLabel) {
            // The lookup uses m_iQuality from setQuality; if no config matches, the method returns
            // here and the tick, level, stars and HP state are not updated.
            AdvancedNewConfig qualityConfig = Singleton<ConfigMG>.Ins.m_AdvancedNewTable.GetConfigByKey(this.m_iQuality);
            if (qualityConfig == null) {
                DebugEx.Error("Can't find AdvancedNewConfig heroId = " + this.heroId);
                return;
            }
			HeroNameLabel.text = UnityUtility.GetColourStringByQuality(Localization.instance.Get(heroCommonConfig.Name), qualityConfig.ID);
		}
        // Unlike setQuality, this colours the sprite even when the stored quality is 0.
        if (null != HeroQualitySprite)
		{
            UnityUtility.SetHeroColourByEvolveStar(this.HeroQualitySprite, m_iQuality);
		}
		
		//划入战斗，或者退回英雄仓库。
		if(inHeroStorage)
		{
			// The tick and mask are shown only while the hero is in the team.
			SetTick();
			setMask();
			ShowTick(outFight);
        	ShowMask(outFight);
			m_OutFight = outFight;
			m_IsDead = isDeath;
		}
        

		// For the player's own heroes, level and stars come from m_RoleDatas; a hero the player
		// doesn't own shows level "0" and no stars.
		if (!isEnemy)
		{
            if (Singleton<DataCenter>.Ins.m_PlayerData.m_RoleDatas.ContainsKey(data.heroShopConfig.ActorHeroID))
            {
                this.HeroDegreeLabel.text = Singleton<DataCenter>.Ins.m_PlayerData.m_RoleDatas[data.heroShopConfig.ActorHeroID]._Level.ToString();
                if (showStars)
                {
                    setStars(Singleton<DataCenter>.Ins.m_PlayerData.m_RoleDatas[data.heroShopConfig.ActorHeroID].GetEvoloveStar());
                }
            }
            else
            {
                this.HeroDegreeLabel.text = "0";
                if (showStars)
                {
                    setStars(0);
                }
            }
		}
		else
		{
            // For an enemy, the first role in enemyPlayer.choosedRole whose _ConfigId matches is
            // used; if none matches, the label keeps its previous text.
            foreach (RoleData enemyRole in Singleton<DataCenter>.Ins.enemyPlayer.choosedRole)
            {
				if(data.heroShopConfig.ActorHeroID == enemyRole._ConfigId)
				{
					this.HeroDegreeLabel.text = enemyRole._Level.ToString();
                    if (showStars)
                    {
                        setStars(enemyRole.GetEvoloveStar());
                    }
					break;
				}
            }
		}

        // A dead hero outside the team gets the dark mask, HP or death mark from setHeroState(My),
        // and no tick; every other case hides both the HP bar and the death mark.
        if (!outFight && isDeath)
        {            
            addDeadMask(true);
            setHeroState(HeroState.My);
            ShowTick(false);
        }
        else
        {
            setHeroStateFalse();
        }
    }
    
    /// <summary>
    /// Sets only the icon and background, without touching the labels, stars or state.
    /// </summary>
    public void SetHeadTexture(int heroId)
    {
        ActorCommonConfig heroCommonConfig = Singleton<ConfigMG>.Ins.m_ActorCommonTable.GetConfigByKey(heroId);
        string imageEx = string.Format("{0:D2}", 1);
        TexTexture currentTexture = Singleton<TextureAtlasMG>.Ins.getTextureByName(heroCommonConfig.ImageIcon + imageEx, heroCommonConfig.ImageAtlas);
        if (null != currentTexture)
        {
            currentTexture.setUITexture(this.Texture);
        }
        
        // The 0.7 shrink is cumulative, so call it only once per slot.
        Vector3 orginalScale = this.Texture.transform.localScale;
        this.Texture.transform.localScale = new Vector3(orginalScale.x * 0.7f, orginalScale.y * 0.7f, 1f);
        TexTexture bgTexture = Singleton<TextureAtlasMG>.Ins.getTextureByName("button_7", "IconAtlas");
        if (null != bgTexture && null != BgTexture)
        {
            bgTexture.setUITexture(BgTexture);
            BgTexture.transform.localScale = new Vector3(29f, 29f, 1f);
        }
    }
    
    /// <summary>
    /// Toggles the level label's parent object, so anything grouped with the label is shown or
    /// hidden along with it.
    /// </summary>
    public void SetDegreeState(bool show)
    {
        HeroDegreeLabel.transform.parent.gameObject.SetActive(show);
    }
    
    int m_iQuality;
    /// <summary>
    /// Stores the quality for later SetHeroItemData calls; a quality below 1 is stored but leaves
    /// the sprite's colour unchanged.
    /// </summary>
    public void setQuality(int quality)
    {
        this.m_iQuality = quality;
        if (1 <= quality)
        {
            UnityUtility.SetHeroColourByEvolveStar(this.HeroQualitySprite, quality);
        }
        
    }

    /// <summary>
    /// Moves this hero from the hire list into choosedRole, registers its ActorData under heroId in
    /// the combat data, broadcasts Role_Out_Fight_Refresh, posts OutToFightHero and uploads the
    /// team. The hero is not removed from the hire list here, and if it isn't in that list nothing
    /// happens.
    /// </summary>
    public void HeroOutFight()
    {
        // The hero's position in the hire list, or -1 if it is not there.
        int index = getTypeGear(true);
        int canOutFightGridNum = Singleton<SystemMG>.Ins.GetOpenedOutFightGridNum();
        // For example, with 3 open grids and 3 heroes already chosen, alert 210100013 is shown and
        // nothing is added.
        if (Singleton<DataCenter>.Ins.choosedRole.Count >= canOutFightGridNum)
        {
            BaseMonoMG<AlertMsgData>.Ins.addPopGameAlert(ProvisoAlertType.kProvisoNoneAlert, GameAlertType.kPopNormal, MsgAlertType.kNone,
                new CombatEventData(210100013), null, null);
        }
        else
        {
            if (index >= 0 && index < Singleton<DataCenter>.Ins.mGameRoleSystemUiData.mHireHeroList.Count)
            {
                RoleData _aRoleData = null;
                _aRoleData = Singleton<DataCenter>.Ins.mGameRoleSystemUiData.mHireHeroList[index];
                
                // A hero whose _ConfigId is already in the team is rejected with alert 210100070.
                foreach (RoleData teamRole in Singleton<DataCenter>.Ins.choosedRole)
                {
                    if (_aRoleData._ConfigId == teamRole._ConfigId)
                    {
                        BaseMonoMG<AlertMsgData>.Ins.addPopGameAlert(ProvisoAlertType.kProvisoNoneAlert, GameAlertType.kPopNormal, MsgAlertType.kNone,
                            new CombatEventData(210100070), null, null);
                        return;
                    }
                }


                Singleton<DataCenter>.Ins.choosedRole.Add(_aRoleData);

                // heroId must be a key of m_RoleDatas here.
                ActorData actorData = new ActorData(Singleton<DataCenter>.Ins.m_PlayerData.m_RoleDatas[heroId]);
                Singleton<DataCenter>.Ins.m_CombatData.m_CombatActorDatas[heroId] = actorData;

                Singleton<NotificationMG>.Ins.Broadcast(AllEvent.Role_Out_Fight_Refresh);

                EventMG.GameEvent.PostEvent(GameEventType.OutToFightHero, null, null, EventHandleType.InUpdate);
                sendHeroQueueToSrv();
            }
        }
    }
    
    /// <summary>
    /// Values above ms_iHeroStarMaxNum are clamped to it. If the star texture isn't found, the star
    /// objects keep their current visibility but are still repositioned.
    /// </summary>
    public void setStars(int starNum)
    {
        if ( starNum > UIGlobalData.ms_iHeroStarMaxNum )
        {
            starNum = UIGlobalData.ms_iHeroStarMaxNum;
        }
		
        TexTexture lightStarTexuture = Singleton<TextureAtlasMG>.Ins.getTextureByName("star_55", "IconAtlas");
		     
        if (null != lightStarTexuture) {
            for (int i = 0; i < this.m_goStarList.Count; ++i) {
                if (i < starNum)
                {
                    UITexture lightStar = this.m_goStarList[i].GetComponent<UITexture>();
                    lightStarTexuture.setUITexture(lightStar);
                    lightStar.transform.localScale = new Vector3(UIGlobalData.ms_fHeroPanelIconStarSize, UIGlobalData.ms_fHeroPanelIconStarSize, 1f);
                    m_goStarList[i].gameObject.SetActive(true);
                }
                else
                {
                    m_goStarList[i].gameObject.SetActive(false);
                }
            }
        }

        // Keeps x and y and forces z to -6.
        m_vecStarCenter = new Vector3(m_vecStarCenter.x, m_vecStarCenter.y, -6.0f);
        UnityUtility.SetUIGameObjectPosCenter(true, m_vecStarCenter, m_fStarInterval, this.m_goStarList, 0, starNum);
    }
    
    /// <summary>
    /// Records the state that OnClick checks, then shows either the HP bar filled to current over
    /// max HP, or the death mark.
    /// </summary>
    public void setHeroState(HeroState _state)
    {
        if(heroId == 0)
        {
            return;
        }
        
        m_state = _state;
        //没有操作对象，直接返回。
        if (null == _hpProgressBar && null == _deathMark)
        {
            return;
        }
        
        int curHp = 0;
        int heroMaxHp = 0;
        //获取当前Hp。
        if(_state == HeroState.My)
        {
            // Only Yuanzheng and WuJinChiJie have an HP source; in other modes curHp stays 0, so
            // the death mark is shown.
            switch (_type)
            {
            case TeamType.Yuanzheng:
                {
                    curHp = Singleton<YuanzhengMG>.Ins.getHeroHpById(heroId);
                    break;
                }
            case TeamType.WuJinChiJie:
                {
                    curHp = Singleton<ArcadeMG>.Ins.getMyRealTimeHP(heroId);
                    break;
                }
            default:
                break;
            }
            heroMaxHp = Singleton<DataCenter>.Ins.m_PlayerData.m_RoleDatas[heroId].m_AttributeDatas[8]._PropertiesChangeByValue[5];
        }
        else if(_state == HeroState.Enemy)
        {
            // Enemy HP is always read from YuanzhengMG; max HP comes from the challenge player's
            // chosen roles, and if several match, the last one wins.
            curHp = Singleton<YuanzhengMG>.Ins.getEnemyHeroHpById(heroId);
            foreach (RoleData data in Singleton<DataCenter>.Ins.m_YuanzhengData.m_ChallengePlayer.choosedRole)
            {
                if (data._ConfigId == heroId)
                {
                    heroMaxHp = data.m_AttributeDatas[8]._PropertiesChangeByValue[5];
                }
            }
        }
        
        // For example, curHp 300 with max 1200 gives a slider value of 0.25; zero or negative HP
        // shows the death mark instead.
        if(curHp > 0)
        {
            if(null != _hpProgressBar)
            {
                _hpProgressBar.SetActive(true);
                _hpProgressBar.GetComponent<UISlider>().sliderValue = (float)curHp / (float)heroMaxHp;
            }
            if(null != _deathMark)
            {
                _deathMark.SetActive(false);
            }
        }
        else
        {
            if(null != _hpProgressBar)
            {
                _hpProgressBar.SetActive(false);
            }
            if(null != _deathMark)
            {
                _deathMark.SetActive(true);
            }
        }
    }
    
    /// <summary>
    /// Searches for the "deadMaskBg" child on every call; false hides it, and true shows it with
    /// the "black" texture.
    /// </summary>
    private void addDeadMask(bool isShow = false)
    {
        GameObject go = null;
        UnityUtility.FindChildTraversing(transform, "deadMaskBg", ref go);
        if (null == go)
        {
            return;
        }
        
        if (!isShow)
        {
            go.SetActive(false);
        }
        else
        {
            go.SetActive(true);
            UITexture tex = go.GetComponent<UITexture>();
            TexTexture t = Singleton<TextureAtlasMG>.Ins.getTextureByName("black", "IconAtlas");
            t.setUITexture(tex);
        }
    }
    
    private void setHeroStateFalse()
    {
        if(null != _deathMark)
        {
            _deathMark.SetActive(false);
        }
        if(null != _hpProgressBar)
        {
            _hpProgressBar.SetActive(false);
        }
    }
    
    private Cmd.TeamType _type;
    private HeroState m_state;
    
    //判断角色选择的类型。
    private void setChoosedRoleData()
    {
        if (Singleton<DataCenter>.Ins.m_YuanzhengData.isInYuanzheng)
        {
            _type = TeamType.Yuanzheng;
        }
        else if (Singleton<DataCenter>.Ins.m_ChallengeData.isInChallenge)
        {
            _type = TeamType.ChuZhan;
        }
        else if (Singleton<ArcadeMG>.Ins.m_ArcadeData.isInArcade)
        {
            _type = TeamType.WuJinChiJie;
        }
        else
        {
            _type = TeamType.Normal;
        }
    }
    
    //上传队列信息到server。
    private void sendHeroQueueToSrv()
    {
        // Seats take the heroID of the first four chosen roles, and empty seats get 0. For
        // example, with 2 heroes, sit_3 and sit_4 are 0; roles past the fourth are not sent.
        // Nothing is sent when there is no NetMG instance.
        Cmd.Team_Response resCmd = new Cmd.Team_Response();
        resCmd.sit_1 = Singleton<DataCenter>.Ins.choosedRole.Count > 0 ? Singleton<DataCenter>.Ins.choosedRole[0].heroID : 0;
        resCmd.sit_2 = Singleton<DataCenter>.Ins.choosedRole.Count > 1 ? Singleton<DataCenter>.Ins.choosedRole[1].heroID : 0;
        resCmd.sit_3 = Singleton<DataCenter>.Ins.choosedRole.Count > 2 ? Singleton<DataCenter>.Ins.choosedRole[2].heroID : 0;
        resCmd.sit_4 = Singleton<DataCenter>.Ins.choosedRole.Count > 3 ? Singleton<DataCenter>.Ins.choosedRole[3].heroID : 0;
        resCmd.type = _type;
        if (null != BaseMonoMG<NetMG>.Ins)
        {
            BaseMonoMG<NetMG>.Ins.SendToMainSrv<Cmd.Team_Response>(Net.NetProtocol.CP_SET_TEAM, resCmd);
        }
    }

    //计算子在队列里的位置。
    private int getTypeGear(bool isGoingToFight)
    {
        List<RoleData> _roleDataList = new List<RoleData>();
        if (!isGoingToFight)
        {
            _roleDataList = DataCenter.Ins.choosedRole;;
        }
        else
        {
            _roleDataList = DataCenter.Ins.mGameRoleSystemUiData.mHireHeroList;
        }
        int index = -1;
        for (int i = 0; i < _roleDataList.Count; i++)
        {
            if (_roleDataList[i].heroID == heroId)
            {
                index = i;
                break;
            }
        }
        
        return index;
    }
    
    /// <summary>
    /// Depth 8 draws the tick above the gray mask, which setMask puts at depth 7.
    /// </summary>
    protected void SetTick()
    {   
        TexTexture tick = Singleton<TextureAtlasMG>.Ins.getTextureByName("shade_16", "IconAtlas");
        
        if (null != tick)
        {
            tick.setUITexture(TickTexture);
            TickTexture.depth = 8;
        }
    }
    
    protected void ShowTick(bool showOrNot)
    {
        TickTexture.gameObject.SetActive(showOrNot);
    }
    
    //遮罩
    protected void setMask()
    {
        TexTexture mask = Singleton<TextureAtlasMG>.Ins.getTextureByName("shade", "IconAtlas");
        if (null != mask)
        {
            mask.setUITexture(GrayTexture);
        }
        GrayTexture.depth = 7;
    }
    
    protected void ShowMask(bool showOrNot)
    {
        GrayTexture.gameObject.SetActive(showOrNot);
    }
    
    /// <summary>
    /// Moves the hero from the team back to the hire list without adding it twice there. Outside
    /// Yuanzheng and WuJinChiJie, the last remaining hero can't leave, and alert 210100003 is
    /// shown.
    /// </summary>
    private void HeroBackToStorage()
    {
        int index = getTypeGear(false);
        if(index < 0 || index >= Singleton<DataCenter>.Ins.choosedRole.Count)
            return;

        if(Singleton<DataCenter>.Ins.choosedRole.Count < 2)
        {
            if(_type != TeamType.Yuanzheng
                && _type != TeamType.WuJinChiJie)
                {
                    BaseMonoMG<AlertMsgData>.Ins.addPopGameAlert(ProvisoAlertType.kProvisoNoneAlert, GameAlertType.kPopNormal, MsgAlertType.kNone,
                            new CombatEventData(210100003), null, null);
                            return;
                }
        }
        RoleData data = null;
        data = Singleton<DataCenter>.Ins.choosedRole[index];
        if (!Singleton<DataCenter>.Ins.mGameRoleSystemUiData.mHireHeroList.Contains(data))
            Singleton<DataCenter>.Ins.mGameRoleSystemUiData.mHireHeroList.Add(data);
        Singleton<DataCenter>.Ins.choosedRole.RemoveAt(index);
        
        // For example, with 3 heroes and CurrentSelectHero 2, removing one leaves a count of 2,
        // and since 2 >= 2 the selection resets to 0.
        if (TeamType.Normal == _type && Singleton<DataCenter>.Ins.mGameRoleSystemUiData.CurrentSelectHero >= Singleton<DataCenter>.Ins.choosedRole.Count)
        {
            Singleton<DataCenter>.Ins.mGameRoleSystemUiData.CurrentSelectHero = 0;
        }
        Singleton<NotificationMG>.Ins.Broadcast(AllEvent.Role_Out_Fight_Refresh);
        sendHeroQueueToSrv();
    }

    /// <summary>
    /// A stored hero that is dead and not in the team does nothing on click.
    /// </summary>
    public virtual void OnClick()
    {
        if (TeamType.Yuanzheng == _type && HeroState.Enemy == m_state)
        {
            // Subtracts a fixed base from the tower index and halves it, so two consecutive towers
            // share one enemyPlayList entry; for example, base+5 gives 5 and then entry 2.
            int index = Singleton<DataCenter>.Ins.m_YuanzhengData.currentTowerIdx > 0 ? Singleton<DataCenter>.Ins.m_YuanzhengData.currentTowerIdx - 130019000 : 0;
            int uid = index/2;
            uid = Singleton<DataCenter>.Ins.m_YuanzhengData.enemyPlayList[uid];
            GameObject go = UiFactory.Ins.ShowModalUI(UiPrefabName.TeamInforPanel, false, UIEffectType.PopOut);
            TeamInforPanelLogic script = go.GetComponent<TeamInforPanelLogic>();
            script.SetFriendUID(uid, 0, TeamType.ChuZhan);
		}
        else
        {
            if (false == m_inHeroStorage || m_OutFight)
            {
                HeroBackToStorage();
            }
            else if (false == m_IsDead)
            {
                HeroOutFight();
            }
        }
    }
}
