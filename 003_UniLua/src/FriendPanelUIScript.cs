/*
 * Drives the friends screen. It listens for friend notifications from NotificationMG, builds one
 * FriendItem row per friend under FrendGrid, and forwards clicks to the friend controller or
 * straight to the main server through NetMG. Awake registers nine listeners and OnDestroy removes
 * the same nine event/handler pairs. Start localizes labels, wires the buttons, then broadcasts
 * Friend_Refresh_Friend_List, and the rows are built when the success notification reaches
 * OnRecieveFriendList. Per-friend energy cooldowns in seconds live in _friendEnergySendData and
 * Update counts them down each frame against the rows in _friendItemUILogicDict. m_type picks game
 * or Facebook friends, and the selected friend fills the four hero slots through GetFriendTeamList
 * and FillInData.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Cmd;
using Net;

public class FriendPanelUIScript : MonoBehaviour {
	
	/// <summary>
	/// 根节点
	/// </summary>
	public UIGrid		FrendGrid;
	public GameObject	BackBtn;
	public GameObject	SearchBtn;
	public GameObject	RecommendBtn;
	public GameObject	NameInputObject;
	public UIInput		NameInput;
	public UILabel		FriendNumLabel;
	public UISlider		PrizeSlider;
	public UIButton		PrizeBtn;
	public UILabel		PrizeDescLabel;
	public UILabel		PrizeSliderLabel;
	public GameObject	DelNode;
	public UIButton		DelBtn;
	public UIButton		DelConfirmBtn;
	public UIButton		ReportBtn;
	public UIButton		RulesBtn;
	public UIButton     refreshRewardBtn;
	public UIButton 	FBPageBtn;
	public UIButton 	InviteBtn;
	public UICheckbox 	GameFriendCheckBox;
	public UICheckbox 	FBFriendCheckBox;
	/// <summary>
	/// RewardItems, PraiseNoticeLabels and PraiseNoticeBg are indexed in parallel by
	/// setBePraisedRewardItemBasicData and refreshBePraiseItemState, so all three need at least
	/// RewardItems.Length entries.
	/// </summary>
	public GameObject[]	RewardItems;
	public GameObject[]	PraiseNoticeLabels;
	public GameObject[] PraiseNoticeBg;
	public UILabel		PraisePointLabel;
	public UISlider		PraisePointSlider;
	
	public UILabel	DelBtnLabel;
	public UILabel	DelConfirmBtnLabel;
	public UILabel  FriendListLabel;
	public UILabel	FriendRecommendBtnLabel;
	public UILabel	FriendSearchBtnLabel;
	public UILabel  FBPageBtnLabel;
	public UILabel  InviteBtnLabel;
	public UILabel  GameFriendCheckBoxLabel;
	public UILabel  FBFriendCheckBoxLabel;
	public UILabel  NoFBFriendsNoticeLabel;

	/// <summary>
	/// 右侧信息面板的教练头像动画
	/// </summary>
	RoleHeadIamgeAnimation[]				_HeroHeadInfor		= new RoleHeadIamgeAnimation[4];
	/// <summary>
	/// These three arrays share one index, 0 to 3. FindResources fills them from the children Hero1
	/// to Hero4, so slot i of each array belongs to the same hero head.
	/// </summary>
	GameObject[]							_HeroHeadSelectedEffectGO = new GameObject[4];
	UILabel[]								_HeroLVLabel		= new UILabel[4];
	
	/// <summary>
	/// Maps uid to role for the friends added by OnRecieveFriendList and AddNewFiendToList. Entries
	/// are only added here, so a uid already present is skipped on later list arrivals.
	/// </summary>
	Dictionary<int, Cmd.SimpleRole> 		_friendData 		= new Dictionary<int, Cmd.SimpleRole>();
	/// <summary>
	/// Remaining seconds per uid before energy can be collected from that friend again; zero means
	/// ready. Value is interval minus seconds since getenergyts, e.g. interval 1800 and a
	/// collection 600 s ago gives 1200.
	/// </summary>
	Dictionary<int, float> 					_friendEnergySendData 	= new Dictionary<int, float>();
	/// <summary>
	/// Maps uid to the row component currently shown in the grid. Update reads it every frame and
	/// drops entries whose row is gone, together with their cooldown.
	/// </summary>
	Dictionary<int, FriendItemUILogic>      _friendItemUILogicDict = new Dictionary<int, FriendItemUILogic>();
	
	private Cmd.SimpleRole                  _currentSelectedRoleInfor;
	private GameObject						_currentSelectedFriendItem;
	bool									_isGetGift			= false;
	/// <summary>
	/// Number of energy collections, taken from the server's getcount and raised by one on each
	/// successful collection. At _getEnergyMax (25) GetEnergyRequest refuses and the prize button
	/// can become enabled.
	/// </summary>
	int										_getEnergyCount		= 0;
	int										_getEnergyMax		= 25;
	/// <summary>
	/// Set in Start from the FriendCD setting times 60, and used as the full cooldown for every
	/// friend.
	/// </summary>
	float									_getEnergyInterval;//单位秒
	bool									m_delState;
	FriendType								m_type;

   /// <summary>
	/// 初始化
	/// </summary>
	void Awake()
	{
		// Raised here and cleared in OnDestroy, so it is true only while this panel exists.
		Singleton<DataCenter>.Ins.m_FriendData.IsInFriend = true;
		
		//添加侦听事件
		Singleton<NotificationMG>.Ins.AddListener(AllEvent.Friend_Add_Success,OnFriendListNeedUpdate);
		// Each subscription here has a matching RemoveListener in OnDestroy with the same event,
		// type arguments and handler; a new one must be added to both lists to keep them paired.
		Singleton<NotificationMG>.Ins.AddListener<int>(AllEvent.Friend_Praise_Success, OnPraiseFriendSuccess);
		Singleton<NotificationMG>.Ins.AddListener<int>(AllEvent.Friend_Get_Praised_Reward_Success, refreshBePraiseItemState);
		Singleton<NotificationMG>.Ins.AddListener(AllEvent.Friend_Refresh_Friend_List_Success,OnRecieveFriendList);
		Singleton<NotificationMG>.Ins.AddListener<int,List<int>>(AllEvent.Friend_Recieve_Friend_Team_List,OnRecieveFriendTeamList);
		Singleton<NotificationMG>.Ins.AddListener<FriendEnergyData>(AllEvent.Friend_Recieve_Friend_Get_Energy_data,OnRecieveFriendSendEnergyData);
		Singleton<NotificationMG>.Ins.AddListener<bool, FriendEnergy_Response>(AllEvent.Friend_Recieve_Get_Friend_Energy_Success,OnGetEnergySuccess);
		Singleton<NotificationMG>.Ins.AddListener<List<FriendPraiseDropInfo>>(AllEvent.Friend_Refresh_Praised_Reward_Success, setBePraisedRewardItemBasicData);
		Singleton<NotificationMG>.Ins.AddListener(AllEvent.Get_Has_Authorize_FBGame_Friends_List, OnReceveFBGameFriendList);
    }
	
	void Start () {
	
		FriendListLabel.text			= Localization.Localize("prefabs_43_04");
		FriendRecommendBtnLabel.text 	= Localization.Localize("prefabs_43_05");
		FriendSearchBtnLabel.text 		= Localization.Localize("prefabs_43_06");
		ReportBtn.GetComponentInChildren<UILabel>().text 		= Localization.Localize("Friend_003");
		RulesBtn.GetComponentInChildren<UILabel>().text 		= Localization.Localize("Friend_004");
		refreshRewardBtn.GetComponentInChildren<UILabel>().text = Localization.Localize("Friend_007");
		// Shows the FriendPraiseRefresh setting as the cost printed on the refresh-reward button.
		refreshRewardBtn.transform.FindChild("refreshCostLabel").GetComponent<UILabel>().text = Singleton<ConfigMG>.Ins.m_Setting1Table.GetConfigByKey("FriendPraiseRefresh").Value.ToString();
		DelBtnLabel.text								= Localization.Localize("Friend_002");
		DelConfirmBtnLabel.text							= Localization.Localize("Friend_014");


		FBPageBtnLabel.text = Localization.Localize("Friend_Invite_003");
		InviteBtnLabel.text = Localization.Localize("Friend_Invite_001");
		GameFriendCheckBoxLabel.text = Localization.Localize("Friend_Invite_019");
		FBFriendCheckBoxLabel.text = Localization.Localize("Friend_Invite_002");
		// Picks the notice text by Facebook login state. The label stays hidden until
		// RefreshFriendNumLabel shows it for an empty Facebook list.
		if(Singleton<DataCenter>.Ins.m_FriendData.IsFacebookLogin())
		{
			NoFBFriendsNoticeLabel.text = Localization.Localize("Friend_Invite_020");
		}
		else
		{
			NoFBFriendsNoticeLabel.text = Localization.Localize("Friend_Invite_020_01");
		}
		NoFBFriendsNoticeLabel.gameObject.SetActive(false);

		// The FriendCD value times 60 gives the cooldown in seconds. Set before any list arrives
		// so that every cooldown seed uses it.
		_getEnergyInterval								= Singleton<ConfigMG>.Ins.m_Setting1Table.GetConfigByKey("FriendCD").Value * 60;
		// Must run before any list refresh because FillInData and OnHeroSelected index the three
		// hero arrays it fills.
		FindResources();
		//注册按钮事件
		UIEventListener.Get(BackBtn).onClick			= OnBackBtnClicked;
		UIEventListener.Get(SearchBtn).onClick			= OnSearchBtnClicked;
		UIEventListener.Get(RecommendBtn).onClick		= OnRecommendClicked;
		// The input, search-button select and search-button press events together decide, through
		// SwitchBtn, whether the search or the recommend button is shown.
		UIEventListener.Get(NameInputObject).onSelect	= onInputLabelSelect;
		UIEventListener.Get(SearchBtn).onSelect			= onSearchBtnSelect;
		UIEventListener.Get(SearchBtn).onPress			= onSearchBtnPress;
		
		UIEventListener.Get(PrizeBtn.gameObject).onClick= OnGetPrizeBtnClicked;
		// Stays disabled until RefreshEnergySendSliderAndBtn finds the full count with the gift
		// not yet taken.
		PrizeBtn.isEnabled								= false;
		
		//好友删除按钮
		UIEventListener.Get(DelBtn.gameObject).onClick 			= OnDelFreindBtnClick;
        //好友确认删除按钮
		UIEventListener.Get(DelConfirmBtn.gameObject).onClick	= OnDelFreindConfirmBtnClick;
		// Delete mode starts off: only DelBtn shows, and RefreshFriendList reads which of the two
		// is active to keep the current mode.
		DelConfirmBtn.gameObject.SetActive(false);
		
		//好友举报按钮
		UIEventListener.Get(ReportBtn.gameObject).onClick 		= OnFriendReportBtnClick;
		//好友举报规则按钮
		UIEventListener.Get(RulesBtn.gameObject).onClick 		= OnFriendRulesBtnClick;
		//刷新羞辱奖励按钮
		UIEventListener.Get(refreshRewardBtn.gameObject).onClick = OnRefreshRewardBtnClick;
		//FaceBook公用页面
		UIEventListener.Get(FBPageBtn.gameObject).onClick	 	= OnFBPageBtnClick; 
		//FaceBook好友邀请按钮
		UIEventListener.Get(InviteBtn.gameObject).onClick	 	= OnInviteBtnClick; 
		
		// Asks for the friend list. Rows are built by OnRecieveFriendList, the listener for
		// Friend_Refresh_Friend_List_Success registered in Awake.
		Singleton<NotificationMG>.Ins.Broadcast(AllEvent.Friend_Refresh_Friend_List);

		// The answer arrives through Get_Has_Authorize_FBGame_Friends_List, and
		// OnReceveFBGameFriendList only rebuilds rows if the Facebook tab is current.
		Singleton<GlobalMG>.Ins.m_FriendController.GetHasAuthorizeFBFriendList();
		PrizeDescLabel.text = Localization.instance.Get("Friend_sendgift");

		EventMG.SysEvent.PostEvent(SysEventType.UISys_EnableUI, PanelType.Friend, EventHandleType.Immediately, EventHandleType.InUpdate);
	}
	
	void OnDestroy()
	{
		Singleton<DataCenter>.Ins.m_FriendData.IsInFriend = false;
		
		//移除侦听事件
		Singleton<NotificationMG>.Ins.RemoveListener(AllEvent.Friend_Add_Success,OnFriendListNeedUpdate);
		Singleton<NotificationMG>.Ins.RemoveListener<int>(AllEvent.Friend_Praise_Success, OnPraiseFriendSuccess);
		Singleton<NotificationMG>.Ins.RemoveListener<int>(AllEvent.Friend_Get_Praised_Reward_Success, refreshBePraiseItemState);
		Singleton<NotificationMG>.Ins.RemoveListener(AllEvent.Friend_Refresh_Friend_List_Success,OnRecieveFriendList);
		Singleton<NotificationMG>.Ins.RemoveListener<int,List<int>>(AllEvent.Friend_Recieve_Friend_Team_List,OnRecieveFriendTeamList); 
		Singleton<NotificationMG>.Ins.RemoveListener<FriendEnergyData>(AllEvent.Friend_Recieve_Friend_Get_Energy_data,OnRecieveFriendSendEnergyData);
		Singleton<NotificationMG>.Ins.RemoveListener<bool, FriendEnergy_Response>(AllEvent.Friend_Recieve_Get_Friend_Energy_Success,OnGetEnergySuccess);
		Singleton<NotificationMG>.Ins.RemoveListener<List<FriendPraiseDropInfo>>(AllEvent.Friend_Refresh_Praised_Reward_Success, setBePraisedRewardItemBasicData);
		Singleton<NotificationMG>.Ins.RemoveListener(AllEvent.Get_Has_Authorize_FBGame_Friends_List, OnReceveFBGameFriendList);
    }

    /// <summary>
    /// Runs every frame. The energy countdown mutates _friendEnergySendData, while the challenge
    /// label reads a shared value.
    /// </summary>
    void Update()
    {
		//刷新赠送物体按钮状态
		refreshGetEnergyBtnState();
		// The method subtracts deltaTime from its own parameter copy, so
		// FriendCD.Ins.FriendChallangeCD itself is not changed here.
		refreshFriendChallangeBtnState(FriendCD.Ins.FriendChallangeCD);
    }

	void FindResources()
	{
		// Hero slots are found under FriendInforArea/TeamListNode/HeroN with N from 1 to 4. Each
		// head's name must end in that digit because OnHeroSelected parses it back into the slot
		// index.
		for(int i = 0; i < _HeroHeadInfor.Length; i++)
		{
			string heroPath 					= "Hero" + (i + 1).ToString();
			_HeroHeadInfor[i] 					= transform.FindChild("FriendInforArea/TeamListNode/" + heroPath).GetComponent<RoleHeadIamgeAnimation>();
			_HeroHeadSelectedEffectGO[i] 		= _HeroHeadInfor[i].transform.FindChild("SoltShine").gameObject;
			_HeroLVLabel[i]						= _HeroHeadInfor[i].transform.FindChild("LevlePanel/Label").GetComponent<UILabel>();
			UIEventListener.Get(_HeroHeadInfor[i].gameObject).onClick = OnHeroSelected;
		}
	}
	
	/// <summary>
	/// Needs a selected friend whose uid is already a key of m_FriendTeamList;
	/// OnRecieveFriendTeamList caches the list before calling here. Detail records are keyed by
	/// hero id text followed by uid text, so hero 12 of uid 345 is looked up as "12345".
	/// </summary>
	void FillInData()
	{ 
		List<int> teamInfor = Singleton<DataCenter>.Ins.m_FriendData.m_FriendTeamList[_currentSelectedRoleInfor.uid];
		for(int i = 0; i < _HeroHeadInfor.Length; i++)
		{
			// Slots past the team's length are reset and get an empty level. OnHeroSelected
			// ignores clicks on them through its index check, even though their collider stays
			// enabled.
			if(i < teamInfor.Count)
			{
				_HeroHeadInfor[i].transform.GetComponent<BoxCollider>().enabled = true;
				_HeroHeadInfor[i].TypeGear	 = 1;
				_HeroHeadInfor[i].createItemAnimationGO(Singleton<DataCenter>.Ins.m_FriendData.m_FriendDetailedInfor[teamInfor[i].ToString() + _currentSelectedRoleInfor.uid.ToString()]._ConfigId, 
				                                               Singleton<DataCenter>.Ins.m_FriendData.m_FriendDetailedInfor[teamInfor[i].ToString() + _currentSelectedRoleInfor.uid.ToString()].GetQuality(), 
				                                               Singleton<DataCenter>.Ins.m_FriendData.m_FriendDetailedInfor[teamInfor[i].ToString() + _currentSelectedRoleInfor.uid.ToString()].GetEvoloveStar());
				_HeroLVLabel[i].text		 = Singleton<DataCenter>.Ins.m_FriendData.m_FriendDetailedInfor[teamInfor[i].ToString() + _currentSelectedRoleInfor.uid.ToString()]._Level.ToString();
			}
			else
			{
				_HeroHeadInfor[i].transform.GetComponent<BoxCollider>().enabled = true;
				_HeroHeadInfor[i].ResetItemAnimationData();
				_HeroLVLabel[i].text		 = string.Empty;
			}
		}
		
		// Clears every selection glow, since a new team is shown and no hero of it has been picked
		// yet.
		for(int i = 0; i < _HeroHeadSelectedEffectGO.Length; i++)
		{
			_HeroHeadSelectedEffectGO[i].SetActive(false);
		}
	}

	/// <summary>
	/// 点击关闭按钮
	/// </summary>
	void OnBackBtnClicked(GameObject obj)
	{
		UiFactory.Ins.UnshowUI(this.gameObject, UIEffectType.SwitchOut);
		EventMG.SysEvent.PostEvent(SysEventType.UISys_DisableUI, PanelType.Friend, null, EventHandleType.InUpdate);
    }

	/// <summary>
	/// 刷新好友列表
	/// </summary>
	void RefreshFriendList(Dictionary<int, Cmd.SimpleRole> friendData)
	{
		//清除旧的好友列表数据
		foreach(Transform child in FrendGrid.transform)
		{
			// Destroy only takes effect after the current frame, so the old rows are still
			// children of the grid for the rest of this call. Deactivating them hides them at
			// once.
			child.gameObject.SetActive(false);
			Destroy(child.gameObject);
		}
		// Emptied before rebuilding so that Add below does not meet a uid from the previous list.
		_friendItemUILogicDict.Clear();
		
		GameObject _currentFriendItemGo = null;
		foreach(KeyValuePair<int, Cmd.SimpleRole> item in friendData)
		{
			// One row per entry of the given dictionary, whether game or Facebook friends. The
			// first row created is remembered so it can be selected automatically.
			GameObject friendItem 							= NGUITools.AddChild(FrendGrid.gameObject, DynamicResourceMG.Ins.WWWLoadAssetbundlePrefab("Prefab/UI/FriendPanel/FriendItem", typeof(GameObject)) as GameObject, true);
			if(_currentFriendItemGo == null) { _currentFriendItemGo = friendItem; };//用来自动点击第一个好友
			UIEventListener.Get(friendItem).onClick 		= OnFriendItemClicked;
			UIEventListener.Get(friendItem.GetComponent<FriendItemUILogic>().SendEnergyBtn).onClick = OnFriendItemGetEnergyBtnClicked;
			
			friendItem.GetComponent<FriendItemUILogic>().SetData(item.Value);
			friendItem.GetComponent<FriendItemUILogic>().SetFriendBtnActive(false);
			friendItem.GetComponent<FriendItemUILogic>().onSendEnergyDelegate = GetEnergyRequest;
			friendItem.GetComponent<FriendItemUILogic>().onFriendListUpdateDelegate = OnFriendListNeedUpdate;
			_friendItemUILogicDict.Add (item.Value.uid, friendItem.GetComponent<FriendItemUILogic>());
			
			// A uid that already has a cooldown keeps its running value. Only new uids are seeded
			// from their getenergyts.
			if(_friendEnergySendData.ContainsKey(item.Value.uid) == false)
			{
				// Seconds since the last collection are subtracted from the full interval, e.g.
				// interval 1800 with getenergyts 1000 s ago gives 800; a negative result counts as
				// ready.
				float time = _getEnergyInterval - (((int)UnityUtility.ConvertToUnixTimestamp(System.DateTime.Now)) - item.Value.getenergyts);
				_friendEnergySendData.Add(item.Value.uid, time);
			}
		}
		//好友列表重排
		FrendGrid.Reposition();
		RefreshFriendNumLabel();
		refreshAllItemPraiseBtnState();
		//默认选中
		if(_currentFriendItemGo != null)
		{
			OnFriendItemClicked(_currentFriendItemGo);
		}
		// Keeps the current delete mode and applies it to the new rows. If DelBtn shows, the
		// confirm path keeps delete buttons hidden; otherwise the delete path shows them on every
		// new row.
		if(m_type == FriendType.Game)
		{
			if(DelBtn.gameObject.activeSelf)
			{
				OnDelFreindConfirmBtnClick(null);
			}
			else
			{
				OnDelFreindBtnClick(null);
			}
		}
		
		//获取赠送状态
		NetMG.Ins.SendToMainSrv<object>(NetProtocol.CP_LOAD_FRIENDSENERGY, null);
	}

	void RefreshGetEnergyBtn()
	{
		if(_currentSelectedRoleInfor == null || _friendEnergySendData.ContainsKey(_currentSelectedRoleInfor.uid) == false)
		{
			return;
		}
	}

    void refreshGetEnergyBtnState()
    {
        //冷却时间大于0,则禁用按钮
		List<int> keys = new List<int>(_friendEnergySendData.Keys);
		foreach (int playerId in keys)
		{
			if (_friendItemUILogicDict.ContainsKey(playerId) == false)
			{
				_friendItemUILogicDict.Remove(playerId);
				_friendEnergySendData.Remove(playerId);
				continue;
			}

			// Unity's overloaded equality reports a destroyed component as null. This is how rows
			// destroyed by RefreshFriendList drop out of both dictionaries.
			if (_friendItemUILogicDict[playerId] == null)
			{
				_friendItemUILogicDict.Remove(playerId);
				_friendEnergySendData.Remove(playerId);
				continue;
			}

			_friendEnergySendData[playerId] 	-= Time.deltaTime;
			// A finished cooldown is clamped to 0 so it stays ready. Only rows whose send button
			// is active are changed, in both branches.
			if(_friendEnergySendData[playerId] <= 0)
			{
				_friendEnergySendData[playerId]				= 0;
				if(_friendItemUILogicDict[playerId].SendEnergyBtn.activeSelf)
				{
					_friendItemUILogicDict[playerId].SetSendEnrgyBtnEnable(true);
					_friendItemUILogicDict[playerId].SendEnergyBtnLabel.text = string.Empty;
				}
			}
			else
			{
				if(_friendItemUILogicDict[playerId].SendEnergyBtn.activeSelf)
				{
					_friendItemUILogicDict[playerId].SetSendEnrgyBtnEnable(false);
					// Shows the remaining seconds formatted by GetFormatedTimeCountStringNoHour
					// while the button stays disabled.
					_friendItemUILogicDict[playerId].SendEnergyBtnLabel.text = 
																UnityUtility.GetFormatedTimeCountStringNoHour(_friendEnergySendData[_friendItemUILogicDict[playerId].RoleInfor.uid]);
				}

			}
		}
    }
	
	/// <summary>
	/// Every row shows the same challenge countdown. The label is empty once the value after
	/// subtracting this frame's delta is 0 or less.
	/// </summary>
	void refreshFriendChallangeBtnState(float challangeCD = 0)
	{
		challangeCD							-= Time.deltaTime;
		if(challangeCD <= 0)
		{
			challangeCD							= 0;
			foreach (int playerId in _friendItemUILogicDict.Keys)
			{
				_friendItemUILogicDict[playerId].ChallangeBtnLabel.text = string.Empty;
			}
		}
		else
		{
			foreach (int playerId in _friendItemUILogicDict.Keys)
			{
				_friendItemUILogicDict[playerId].ChallangeBtnLabel.text = UnityUtility.GetFormatedTimeCountStringNoHour(challangeCD);
			}
		}
	}
	
	/// <summary>
	/// 输入框选择
	/// </summary>
	bool m_SearchBtnSelected = false;
	bool m_NameInputSelected = false;
	/// <summary>
	/// SwitchBtn runs 0.1 s later, so it reads both selection flags after the select and deselect
	/// events of a focus change have both arrived.
	/// </summary>
	void onInputLabelSelect (GameObject _obj ,bool IsSelected)
	{
		m_NameInputSelected					= IsSelected;
		Invoke("SwitchBtn", 0.1f);
	}
	void SwitchBtn()
	{
		// Search shows while the input or the search button is selected. Otherwise recommend comes
		// back only when the input is empty, so typed text keeps search visible.
		if(m_NameInputSelected || m_SearchBtnSelected)
		{
			SearchBtn.SetActive(true);
			RecommendBtn.SetActive(false);
		}
		else
		{
			if(NameInput.text == string.Empty)
			{
				SearchBtn.SetActive(false);
				RecommendBtn.SetActive(true);
			}
		}
	}	
	void onSearchBtnSelect (GameObject _obj, bool IsSelected)
	{
		m_SearchBtnSelected					= IsSelected;
		Invoke("SwitchBtn", 0.1f);
	}
	
	/// <summary>
	/// A press only sets the flag. It is cleared later by onSearchBtnSelect reporting deselection.
	/// </summary>
	void onSearchBtnPress (GameObject _obj, bool IsDown)
	{
		if(IsDown)
		{
			m_SearchBtnSelected = IsDown;
		}
	}
	/// <summary>
	/// 推荐
	/// </summary>
	void OnRecommendClicked(GameObject obj)
	{
		// Leaves delete mode first. The recommended players come back to OnRecieveNewFriendInfor,
		// which opens the add panel.
		OnDelFreindConfirmBtnClick(null);
		Singleton<GlobalMG>.Ins.m_FriendController.RecommendFriend(new SearchFriendByNameCallBack(OnRecieveNewFriendInfor));
	}

    /// <summary>
    /// 点击搜索按钮
    /// </summary>
    void OnSearchBtnClicked(GameObject obj)
    {
		// An empty name sends nothing and keeps the current delete mode.
		if(NameInput.text == string.Empty)
		{
			return;
		}
		
		OnDelFreindConfirmBtnClick(null);
		
		// The search is blocked with an alert if the name contains any keyword from m_KeyWordTable
		// as a case-sensitive substring. For example, a keyword that appears anywhere inside a
		// longer name also blocks it.
		foreach (var item in Singleton<ConfigMG>.Ins.m_KeyWordTable.GetConfig())
		{
			if(NameInput.text.Contains(item.Value.KeyWord))
			{
				BaseMonoMG<AlertMsgData>.Ins.addPopGameAlert(ProvisoAlertType.kProvisoNoneAlert, GameAlertType.kPopNormal, MsgAlertType.kNone, 
				                                             new CombatEventData(210100078));
				return ;
			}
		}
		Singleton<GlobalMG>.Ins.m_FriendController.SearchFriendByName(NameInput.text, new SearchFriendByNameCallBack(OnRecieveNewFriendInfor));
    }

    /// <summary>
    /// 点击发送消息按钮
    /// </summary>
    void OnSendMsgBtnClicked(GameObject obj)
    {
		// Nothing happens without a selected friend. Otherwise this panel is closed and the chat
		// panel opens preset to that friend's uid and name.
		if(_currentSelectedRoleInfor == null)
		{
			return;
		}
		
		UiFactory.Ins.UnshowUI(this.gameObject, UIEffectType.None);
		GameObject chatPannel = UiFactory.Ins.ShowModalUI(UiPrefabName.JiuGuanPanel, true, UIEffectType.None);
		chatPannel.GetComponent<ChatPanelProLogic>().SetDefaultTag(TalkLocalType.Talk_Local_None, _currentSelectedRoleInfor.uid ,_currentSelectedRoleInfor.rolename);
    }

    /// <summary>
    /// 点击删除按钮
    /// </summary>
    void OnDelFreindBtnClick(GameObject go)
    {
		// Enters delete mode by swapping DelBtn for DelConfirmBtn and showing the delete button on
		// every row that has a FriendItemUILogic.
		m_delState = true;
		DelBtn.gameObject.SetActive(false);
		DelConfirmBtn.gameObject.SetActive(true);
		m_delState = true;
		foreach (Transform child in FrendGrid.transform)
		{
			if(child.gameObject.GetComponent<FriendItemUILogic>() != null)
			{
				child.gameObject.GetComponent<FriendItemUILogic>().ShowFriendDelBtn(true);
			}
		}
    }
    /// <summary>
    /// 点击确认删除按钮
    /// </summary>
    void OnDelFreindConfirmBtnClick(GameObject go)
    {
        // Leaves delete mode, hides every row's delete button and scrolls the list to the top.
        DelBtn.gameObject.SetActive(true);
		DelConfirmBtn.gameObject.SetActive(false);
		m_delState = false;
		
		//列表滚动位置归零
		Transform parent = this.FrendGrid.transform.parent;
		// The clipping panel's y offset and its clip-range y are both set to 0, so the view
		// returns to the start of the list.
		parent.localPosition = new Vector3(parent.localPosition.x, 0, parent.localPosition.z);
		Vector4 clipPar = parent.GetComponent<UIPanel>().clipRange;
		parent.GetComponent<UIPanel>().clipRange = new Vector4(clipPar.x, 0, clipPar.z, clipPar.w);
		foreach (Transform child in FrendGrid.transform)
		{
			if(child.gameObject.GetComponent<FriendItemUILogic>() != null)
			{
				child.gameObject.GetComponent<FriendItemUILogic>().ShowFriendDelBtn(false);
			}
		}
    }

		//点击好友举报按钮
	void OnFriendReportBtnClick( GameObject go )
	{
		UiFactory.Ins.ShowModalUI(UiPrefabName.FriendReportPanel, false, UIEffectType.None);
	}
	
	//点击好友举报规则按钮
	void OnFriendRulesBtnClick( GameObject go )
	{
		UiFactory.Ins.ShowModalUI(UiPrefabName.FriendRulePanel, false, UIEffectType.None);
	}
	
	void OnRefreshRewardBtnClick( GameObject go )
	{
		Singleton<GlobalMG>.Ins.m_FriendController.RefreshBePraisedRewardList();
	}
	
	void OnGetEnergyBtnClicked( GameObject go )
	{
		// Needs a selected friend, because it reads _currentSelectedRoleInfor.uid without a check.
		GetEnergyRequest(_currentSelectedRoleInfor.uid);
	}
	
	void OnPraiseNoticeBgClicked( GameObject go )
	{
		// Whatever index the name holds, the outcome depends only on the sprite colour.
		// refreshBePraiseItemState turns the background grey while the praise count is below that
		// reward's need, and a grey click only shows an alert.
		string gameObjName = go.name;
		int index = int.Parse(gameObjName.Substring(6));//fupan_2-->2
		UISprite spriteChild = go.GetComponent<UISprite>();
		Color spriteColor = spriteChild.color;
		if(spriteColor == Color.grey)
		{
			BaseMonoMG<AlertMsgData>.Ins.addPopGameAlert(ProvisoAlertType.kProvisoNoneAlert, GameAlertType.kPopNormal, MsgAlertType.kNone, 
				                 new CombatEventData(210100127));
		}
	}
	
	void GetEnergyRequest(int uid)
	{
		// At or above the cap, nothing is sent and an alert is shown.
		if(_getEnergyCount >= _getEnergyMax)
		{
			BaseMonoMG<AlertMsgData>.Ins.addPopGameAlert(ProvisoAlertType.kProvisoNoneAlert, GameAlertType.kPopWithCombatEventData, MsgAlertType.kNone, 
			                                             new CombatEventData(210100099, string.Empty, false, false));
			return;
		}
		
		FriendEnergy_Request request 	= new FriendEnergy_Request();
		request.uid 					= uid;
		NetMG.Ins.SendToMainSrv<FriendEnergy_Request>(NetProtocol.CP_GET_FRIENDSENERGY, request);
		
		// The full cooldown starts as soon as the request is sent. OnGetEnergySuccess later
		// recomputes it from the server's updatetime.
		_friendEnergySendData[uid]		= _getEnergyInterval;
	}
	
	void OnFriendItemGetEnergyBtnClicked(GameObject go)
	{
		// The send button is a direct child of the row, so the row's FriendItemUILogic and its uid
		// are read from the parent.
		int uid							= go.transform.parent.GetComponent<FriendItemUILogic>().RoleInfor.uid;
		
		// GetEnergyRequest stops collections at the maximum.
		GetEnergyRequest(uid);
	}
	
	//领取奖励
	void OnGetPrizeBtnClicked(GameObject go)
	{
		// _isGetGift is set before any reply, so the refresh below disables the prize button at
		// once and a second click cannot be made.
		NetMG.Ins.SendToMainSrv<object>(NetProtocol.CP_AWARD_FRIENDSENERGY, null);
		_isGetGift			= true;
		RefreshEnergySendSliderAndBtn();
	}

	/// <summary>
	/// 从数据中心接收到新的好友列表
	/// </summary>
	void OnRecieveFriendList()
	{
		// With no game friends, recommendations are requested, and the loop below then adds no
		// rows.
		if(Singleton<DataCenter>.Ins.m_FriendData.m_FriendSimpleData.Count == 0)
		{
			OnRecommendClicked(null);
		}
		GameObject _currentFriendItemGo 	= null;
		foreach(var item in Singleton<DataCenter>.Ins.m_FriendData.m_FriendSimpleData)
		{
			//检查是否重复数据,如果有重复就跳过
			if(_friendData.ContainsKey(item.Key))
			{
				continue;
			}
			
			_friendData.Add(item.Key, item.Value);
			//生成好友列表
			GameObject friendItem 							= NGUITools.AddChild(FrendGrid.gameObject, DynamicResourceMG.Ins.WWWLoadAssetbundlePrefab("Prefab/UI/FriendPanel/FriendItem") as GameObject, true);
			if(_currentFriendItemGo == null) { _currentFriendItemGo = friendItem; };//用来自动点击第一个好友
			UIEventListener.Get(friendItem).onClick 		= OnFriendItemClicked;
			friendItem.GetComponent<FriendItemUILogic>().SetData(item.Value);
			friendItem.GetComponent<FriendItemUILogic>().SetFriendBtnActive(false);
			// Rows built here do not get a click handler on their send button. Energy requests
			// from them come only through onSendEnergyDelegate.
			friendItem.GetComponent<FriendItemUILogic>().onSendEnergyDelegate = GetEnergyRequest;
			friendItem.GetComponent<FriendItemUILogic>().onFriendListUpdateDelegate = OnFriendListNeedUpdate;
			_friendItemUILogicDict.Add(item.Value.uid, friendItem.GetComponent<FriendItemUILogic>());
		}
		//好友列表重排
		FrendGrid.Reposition();
		RefreshFriendNumLabel();
		//默认选中
		OnFriendItemClicked(_currentFriendItemGo);
		
		
		// Must run before refreshBePraiseItemState, which reads back through
		// GetCurrentFriendPraiseConfig the config each reward item receives here.
		setBePraisedRewardItemBasicData(Singleton<DataCenter>.Ins.m_FriendData.m_PraisedRewardList);
		refreshBePraiseItemState();
		
		Singleton<NotificationMG>.Ins.Broadcast(AllEvent.Friend_Praise_Point_Item);
		
		refreshAllItemPraiseBtnState();
		
		//获取赠送状态
		NetMG.Ins.SendToMainSrv<object>(NetProtocol.CP_LOAD_FRIENDSENERGY, null);
		
		//初始化赠送时间
		foreach (KeyValuePair<int, SimpleRole> item in _friendData)
		{
			float time 		= _getEnergyInterval - (((int)UnityUtility.ConvertToUnixTimestamp(System.DateTime.Now)) - item.Value.getenergyts);
			_friendEnergySendData[item.Key] = time;
		}
	}

	void AddNewFiendToList(Cmd.SimpleRole roleInfor)
	{
		// The duplicate check uses the data center's game-friend list, not _friendData. A uid
		// already in _friendData but not in that list would make Add throw ArgumentException.
		foreach(var item in Singleton<DataCenter>.Ins.m_FriendData.m_FriendSimpleData)
		{
			if(item.Key == roleInfor.uid) //检查是否重复数据,如果有重复就跳过
			{
				return;
			}
		}
		_friendData.Add(roleInfor.uid, roleInfor);

		//初始化赠送时间
		float time 		= _getEnergyInterval - (((int)UnityUtility.ConvertToUnixTimestamp(System.DateTime.Now)) - roleInfor.getenergyts);
		// Overwrites an existing cooldown or adds a new one, so the friend's timer always restarts
		// from its getenergyts.
		if(_friendEnergySendData.ContainsKey(roleInfor.uid))
		{
			_friendEnergySendData[roleInfor.uid] 	= time;
		}
		else
		{
			_friendEnergySendData.Add(roleInfor.uid, time);
		}


		//生成好友列表
		GameObject friendItem 							= NGUITools.AddChild(FrendGrid.gameObject, DynamicResourceMG.Ins.WWWLoadAssetbundlePrefab("Prefab/UI/FriendPanel/FriendItem") as GameObject, true);
		UIEventListener.Get(friendItem).onClick 		= OnFriendItemClicked;
		friendItem.GetComponent<FriendItemUILogic>().SetData(roleInfor);
		friendItem.GetComponent<FriendItemUILogic>().SetFriendBtnActive(false);
		//好友列表重排
		FrendGrid.Reposition();
		RefreshFriendNumLabel();
	}
	
	/// <summary>
	/// 点击好友列表
	/// </summary>
	void OnFriendItemClicked(GameObject obj)
	{
		// A null row, such as when no new row was created, leaves the selection unchanged.
		if(obj == null)
		{
			return;
		}
		_currentSelectedRoleInfor		= obj.GetComponent<FriendItemUILogic>().RoleInfor;
		
		// Only one row is highlighted at a time; the previous one is cleared before the new one is
		// marked.
		if(_currentSelectedFriendItem != null)//重置上次选中的条目
		{
			_currentSelectedFriendItem.GetComponent<FriendItemUILogic>().SetSelected(false);
		}

		obj.GetComponent<FriendItemUILogic>().SetSelected(true);
		_currentSelectedFriendItem 	= obj;
		
		// Loads the selected friend's team, either at once from cache or by a server request.
		GetFriendTeamList(_currentSelectedRoleInfor.uid);
	}
	
	void OnRecieveNewFriendInfor(Cmd.SimpleRole_List roleInfor)
	{
		UiFactory.Ins.ShowModalUI(UiPrefabName.FriendAddPanel, false, UIEffectType.PopOut).GetComponent<FriendAddPanelLogic>().SetFriendData(roleInfor);
	}

    void OnReceveFBGameFriendList()
    {
		//如果是FB好友，刷分页，否则保留
		if(m_type == FriendType.Facebook)
		{
			RefreshFriendList(Singleton<DataCenter>.Ins.m_FriendData.m_FBFriendSimpleData);
		}
    }

	void OnFriendListNeedUpdate()
	{
		// Selection is cleared before the rebuild, which then selects the first row again if the
		// list is not empty.
		_currentSelectedRoleInfor			= null;
		switch(m_type)
		{
		case FriendType.Game:
			RefreshFriendList(Singleton<DataCenter>.Ins.m_FriendData.m_FriendSimpleData);
			break;
		case FriendType.Facebook:
			RefreshFriendList(Singleton<DataCenter>.Ins.m_FriendData.m_FBFriendSimpleData);
			break;
		// An unknown m_type rebuilds nothing, but the energy slider and button are still
		// refreshed.
		default:
			break;
		}
		
		RefreshEnergySendSliderAndBtn();
	}
	
	void OnPraiseFriendSuccess(int _praisedUid)
	{
		Singleton<DataCenter>.Ins.m_FriendData.AddFriendToPraisedFriendsList(_praisedUid);
		Singleton<NotificationMG>.Ins.Broadcast(AllEvent.Friend_Praise_Point_Item);
		// Broadcasts the gold change as the negative FriendPraiseCost setting. After the recording
		// and point broadcast above, only the praised friend's row has its praise button disabled.
		Singleton<NotificationMG>.Ins.Broadcast<int>(AllEvent.Player_Gold_Change, -Singleton<ConfigMG>.Ins.m_Setting1Table.GetConfigByKey("FriendPraiseCost").Value);
		refreshAllItemPraiseBtnState(_praisedUid);
	}
	
	void OnRefreshFriendListClicked(GameObject obj)
	{
		Singleton<NotificationMG>.Ins.Broadcast(AllEvent.Friend_Refresh_Friend_List);
	}

    void OnHeroSelected(GameObject obj)
    {
		if(_currentSelectedRoleInfor == null)
		{
			return;
		}
		
		// The slot index is the last character of the head's name minus one, e.g. "Hero3" gives 2.
		// Only a single trailing digit is read.
		char[] name					= obj.name.ToCharArray();
		int index					= int.Parse(name[name.Length - 1].ToString()) - 1;
		var teamInfor 				= Singleton<DataCenter>.Ins.m_FriendData.m_FriendTeamList[_currentSelectedRoleInfor.uid];
		// Empty slots past the team's length do nothing, so no glow is lit and no panel opens.
		if(index >= teamInfor.Count)
		{
			return;
		}
		
		for(int i = 0; i < _HeroHeadSelectedEffectGO.Length; i++)
		{
			// Lights the glow whose parent is the clicked head and turns the other glows off.
			if(obj == _HeroHeadSelectedEffectGO[i].transform.parent.gameObject)
			{
				_HeroHeadSelectedEffectGO[i].SetActive(true);
			}
			else
			{
				_HeroHeadSelectedEffectGO[i].SetActive(false);
			}
		}

        GameObject panel = UiFactory.Ins.ShowModalUI(UiPrefabName.TeamInforPanel, false, UIEffectType.None);
		panel.GetComponent<TeamInforPanelLogic>().SetFriendUID(_currentSelectedRoleInfor.uid, index, Cmd.TeamType.tType_FriendDefense); 
	}
	
	void OnRecieveFriendTeamList(int id, List<int> teamList)
	{
		// Without a selection the reply is dropped and not cached either.
		if(_currentSelectedRoleInfor == null)
		{
			return;
		}
		// Only the first list received for a uid is cached; later lists for that uid are ignored.
		// A reply for a friend no longer selected is cached but not shown.
		if(Singleton<DataCenter>.Ins.m_FriendData.m_FriendTeamList.ContainsKey(id) == false)
		{
			Singleton<DataCenter>.Ins.m_FriendData.m_FriendTeamList.Add(id, teamList);
		}
		if(id == _currentSelectedRoleInfor.uid)
			FillInData();
	}
	
	void OnRecieveFriendSendEnergyData(FriendEnergyData data)
	{
		// An isaward of 1 means the gift was taken; any other value means it was not.
		if( data.isaward == 1)
		{
			_isGetGift				= true;
		}
		else
		{
			_isGetGift				= false;
		}
		
		// Replaces the local count with the server's, then clamps it and refreshes the prize UI.
		_getEnergyCount				= data.getcount;
		
		RefreshEnergySendSliderAndBtn();
	}
	
	void OnGetEnergySuccess(bool isSuccess, FriendEnergy_Response response)
	{
		// The cooldown and getenergyts are updated from the server's updatetime even when
		// isSuccess is false. response.uid must be a key of m_FriendSimpleData, or the indexer
		// throws.
		float time 											= _getEnergyInterval - (((int)UnityUtility.ConvertToUnixTimestamp(System.DateTime.Now)) - response.updatetime);
		_friendEnergySendData[response.uid] 				= time;
		Singleton<DataCenter>.Ins.m_FriendData.m_FriendSimpleData[response.uid].getenergyts = response.updatetime;
		if(isSuccess == true)
		{
			// Only a success counts toward the cap. It broadcasts an energy gain of the
			// FriendEnergy setting and posts StealPhysicalTimes.
			_getEnergyCount++;
			RefreshEnergySendSliderAndBtn();
			
			int value = Singleton<ConfigMG>.Ins.m_Setting1Table.GetConfigByKey("FriendEnergy").Value;
			Singleton<NotificationMG>.Ins.Broadcast<int>(AllEvent.Player_Energy_Change, value);
			EventMG.GameEvent.PostEvent(GameEventType.StealPhysicalTimes, null, null, EventHandleType.InUpdate);
		}
	}
	
	void RefreshFriendNumLabel()
	{
		//刷新好友人数
		if(m_type == FriendType.Game)
		{
			FriendNumLabel.text 	= Localization.instance.Get("Friend_005") +" "+ Singleton<DataCenter>.Ins.m_FriendData.m_FriendSimpleData.Count + "/" + Singleton<GlobalMG>.Ins.m_VIPController.GetVIPData(VIPDataType.MaxNumOfFriends);
		}
		else 
		{
			FriendNumLabel.text = Localization.instance.Get("Friend_005") + " " + Singleton<DataCenter>.Ins.m_FriendData.m_FBFriendSimpleData.Count;
			if(Singleton<DataCenter>.Ins.m_FriendData.m_FBFriendSimpleData.Count > 0)
			{
				NoFBFriendsNoticeLabel.gameObject.SetActive(false);
			}
			else
			{
				NoFBFriendsNoticeLabel.gameObject.SetActive(true);
			}
		}
	}
	
	void RefreshEnergySendSliderAndBtn()
	{
		// The count is clamped to the max before use, so the label never reads more than 25/25 and
		// the slider never passes 1.
		if(_getEnergyCount > _getEnergyMax)
		{
			_getEnergyCount 						= _getEnergyMax;
		}
		
		// The prize button is enabled only when the count is at the max and the gift is untaken,
		// e.g. 25/25 untaken enables it and 24/25 does not. The slider is count/max, so 10 gives
		// 0.4.
		if(_isGetGift == false && _getEnergyCount == _getEnergyMax)
		{
			PrizeBtn.isEnabled						= true;
		}
		else
		{
			PrizeBtn.isEnabled						= false;
		}
		
		PrizeSlider.sliderValue						= (float)_getEnergyCount/(float)_getEnergyMax;
		PrizeSliderLabel.text						= _getEnergyCount.ToString() + "/" + _getEnergyMax.ToString();
	}
	
	
	void refreshAllItemPraiseBtnState(int uid = 0) //传入的uid 代表之刷新某一个点赞item的按钮状态
	{
		// Nothing happens until the praised-friends list exists.
		if(Singleton<DataCenter>.Ins.m_FriendData.m_PraisedFriends == null || FrendGrid == null)
		{
			return;
		}
		
		// With uid 0, every row is enabled exactly when its friend has not been praised. With a
		// nonzero uid, only that row is disabled and the rest are left as they are.
		if(uid == 0)
		{
			foreach (Transform child in FrendGrid.transform)
			{
				var friendItemScript = child.GetComponent<FriendItemUILogic>();
				
				int friendItemUid = friendItemScript.GetFriendItemUid();
				
				bool isEnable = ! Singleton<DataCenter>.Ins.m_FriendData.isFriendHasBePraised(friendItemUid);
				friendItemScript.setPraiseBtnState(isEnable);
			}
		}
		else 
		{
			foreach (Transform child in FrendGrid.transform)
			{
				var friendItemScript = child.GetComponent<FriendItemUILogic>();
				
				int friendItemUid = friendItemScript.GetFriendItemUid();
				
				if(uid == friendItemUid)
					friendItemScript.setPraiseBtnState(false);
			}
		}
	}
	
	void setBePraisedRewardItemBasicData(List<FriendPraiseDropInfo> _PraisedRewardList) // 被赞奖励icon图片设置
	{
		// Entry i of the list feeds reward item i, so the list needs at least RewardItems.Length
		// entries. Each item gets its icon and count from the item table and its praise config
		// from reward_idx, and the label shows that config's NeedNum.
		for (int i = 0; i < RewardItems.Length; i++) 
		{
			GetRewardItemLogic childScript = RewardItems[i].GetComponent<GetRewardItemLogic>();
		
			FriendPraiseDropInfo drop_info = _PraisedRewardList[i];
			
			FriendPraiseConfig currentFriendPraiseConfig = Singleton<ConfigMG>.Ins.m_FriendPraiseTable.GetConfigByKey(drop_info.reward_idx);
			ItemConfig currentItemConfig = Singleton<ConfigMG>.Ins.m_ItemTable.GetConfigByKey(drop_info.itemid);
			
			childScript.setIconState(currentItemConfig, drop_info.itemnum);
			childScript.setFriendItemData(currentFriendPraiseConfig);
			
			PraiseNoticeLabels[i].GetComponent<UILabel>().text = currentFriendPraiseConfig.NeedNum.ToString();
			
			UIEventListener.Get(PraiseNoticeBg[i]).onClick 		= OnPraiseNoticeBgClicked; 
		}
	}
	
	void refreshBePraiseItemState(int justRewardId = 0) //处理两种情况，1用户执行领取动作   2从服务器读取当前被赞状态
	{
		// A nonzero id is recorded as received before the states below are computed, so the reward
		// just taken shows as received.
		if(justRewardId != 0)
		{
			Singleton<DataCenter>.Ins.m_FriendData.addReceivedAwardId(justRewardId);
		}
		
		refreshBePraisedLabelsAndSlider();
		
		for (int i = 0; i < RewardItems.Length; i++) 
		{
			GetRewardItemLogic childScript = RewardItems[i].GetComponent<GetRewardItemLogic>();
			FriendPraiseConfig currentPraiseConfig = childScript.GetCurrentFriendPraiseConfig();
			// States are checked in order: already received, then eligible when the praise count
			// reaches NeedNum and the VIP level reaches NeedVIp parsed as an integer, then not
			// eligible. For example, NeedNum 10 with count 12 but too low a VIP level gives
			// CannotReceive.
			if(Singleton<DataCenter>.Ins.m_FriendData.isAwardHasBeReceived(currentPraiseConfig.ID))
			{
				childScript.setReceivedState(RewardState.HasReceive); 								  // 已领取
			}
			else if(Singleton<DataCenter>.Ins.m_FriendData.m_BePraiseCount >= currentPraiseConfig.NeedNum	// 满足条件未领取
				&& Singleton<DataCenter>.Ins.m_PlayerData.VIPLevel >= int.Parse(currentPraiseConfig.NeedVIp))                        
			{
				childScript.setReceivedState(RewardState.CanReceive);
			}
			else
			{
				childScript.setReceivedState(RewardState.CannotReceive);							//不满足条件
			}
			
			// The background depends on the count alone, ignoring VIP: white once the count
			// reaches NeedNum, else grey. OnPraiseNoticeBgClicked tests for that grey.
			if(Singleton<DataCenter>.Ins.m_FriendData.m_BePraiseCount >= currentPraiseConfig.NeedNum) //个数与提示框背景灰度
			{
				UISprite spriteChild = PraiseNoticeBg[i].GetComponent<UISprite>();
				spriteChild.color = Color.white;
			}
			else
			{
				UISprite spriteChild = PraiseNoticeBg[i].GetComponent<UISprite>();
				spriteChild.color = Color.grey;
			}
		}
	}
	
	void refreshBePraisedLabelsAndSlider()    // 已被点赞数量与slider 刷新
	{
		// The target is the NeedNum of the praise config with this fixed key. The label shows
		// count/target and the slider gets the ratio, e.g. 5 of 20 gives 0.25.
		var bePraiseCountConfig = Singleton<ConfigMG>.Ins.m_FriendPraiseTable.GetConfigByKey(110003003);
		int needPraiseCount  = bePraiseCountConfig.NeedNum;
		
		PraisePointLabel.text = Singleton<DataCenter>.Ins.m_FriendData.m_BePraiseCount + "/" + needPraiseCount;
		PraisePointSlider.sliderValue = (float)Singleton<DataCenter>.Ins.m_FriendData.m_BePraiseCount / (float)needPraiseCount;
	}

	void OnFBPageBtnClick(GameObject obj)
	{
		// Opens the fan page address from the current third-party login config in the system
		// browser.
		Application.OpenURL(Singleton<GlobalMG>.Ins.m_IThirdPlatformLoginMG.GetCurrentConfig().FacebookFanPage);
	}
	
	void OnInviteBtnClick(GameObject obj)
	{
		UiFactory.Ins.ShowModalUI(UiPrefabName.FriendInvitePanel, false, UIEffectType.None);
	}

    void OnGameFriendActivate(bool isActivate)
    {
        // Only the activation event is handled; the matching deactivation does nothing.
        if(isActivate == false)
        {
            return;
        }

        DelNode.SetActive(true);
        NoFBFriendsNoticeLabel.gameObject.SetActive(false);
		
        bool oldFBTab = false;
        if(m_type == FriendType.Facebook)
        {
            oldFBTab = true;
        }
		
        m_type = FriendType.Game;
		// Rows are rebuilt only when switching from the Facebook tab. Activating the game tab
		// while already on it keeps the current rows.
		if(oldFBTab)
		{
			RefreshFriendList(Singleton<DataCenter>.Ins.m_FriendData.m_FriendSimpleData);
		}
    }

    void OnFBFriendActivate(bool isActivate)
    {
        if(isActivate == false)
        {
            return;
        }

        // The Facebook tab has no delete controls, and its rows are rebuilt on every activation.
        DelNode.SetActive(false);
		
		m_type = FriendType.Facebook;
		
        //获取FB好友数据
		RefreshFriendList(Singleton<DataCenter>.Ins.m_FriendData.m_FBFriendSimpleData);
    }

	public void GetFriendTeamList(int UID)
	{
		// A cached team is handled immediately through OnRecieveFriendTeamList. Otherwise a
		// friend-defense team request is sent, and OnRecieveFriendTeamList is the listener for the
		// Friend_Recieve_Friend_Team_List notification.
		if(Singleton<DataCenter>.Ins.m_FriendData.m_FriendTeamList.ContainsKey(UID))
		{
			List<int> teamList = Singleton<DataCenter>.Ins.m_FriendData.m_FriendTeamList[UID];
			OnRecieveFriendTeamList(UID, teamList);
		}
		else 
		{
			GetTeam_Request request 	= new GetTeam_Request();
			request.uid 				= UID;
			request.type				= Cmd.TeamType.tType_FriendDefense;
			NetMG.Ins.SendToMainSrv<GetTeam_Request>(NetProtocol.CP_TEAM_HEROS, request);
			CP_TEAM_HEROS_Handler.setMark();
		}
	}

}
