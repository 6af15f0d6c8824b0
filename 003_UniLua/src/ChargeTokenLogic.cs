/*
 * Runs the charge panel. Awake asks the server for platform data and subscribes to charge success.
 * Start wires the buttons, builds one ChargeItemSlot per DataCenter charge entry and fills the
 * currency labels and VIP progress. Picking a slot goes straight to
 * ChargeController.ChargeSelectItem. On a successful charge it refreshes the currencies, counts
 * the purchase against the selected item, and redraws the progress bar and every slot; for month
 * cards it also sets the player's card value.
 */
using UnityEngine;
using System.Collections.Generic;
using Cmd;
using Net;

/// <summary>
/// 充值逻辑类
/// </summary>
public class ChargeTokenLogic : MonoBehaviour
{
    public GameObject ChargeAwardItemPrefab;

    public GameObject ChargeItemPrefab;

    public GameObject BackBtn;

    public GameObject SwtitchToVIPPanelBtn;

    public UILabel GoldLaber;

    public UILabel TokenLaber;

    public UILabel CurrentVipLv;

    public UILabel sliderLaber;

    public UILabel Desc;
	
	public UISlider ProgressBar;
	private ChargeItemSlot currentSlot;
	/// <summary>
	/// Slot objects in the same order as DataCenter's charge list; UpdateChargeItems matches them
	/// by index.
	/// </summary>
	List<GameObject> mItems = new List<GameObject>();

	void Awake()
    {
        // 去服务器请求PFM(Platform)数据
        BaseMonoMG<NetMG>.Ins.SendToMainSrv<object>(NetProtocol.CP_LOAD_PFMDATA, null);

        // Removed in OnDestroy, so a destroyed panel receives no further success callbacks.
        Singleton<NotificationMG>.Ins.AddListener(AllEvent.Charge_Token_Success, OnChargeSuccess);
    }

    void OnDestroy()
    {
		Singleton<NotificationMG>.Ins.RemoveListener(AllEvent.Charge_Token_Success, OnChargeSuccess);
        
		EventMG.SysEvent.PostEvent(SysEventType.UISys_DisableUI, PanelType.Charge, null, EventHandleType.InUpdate);
    }

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(BackBtn).onClick = OnBackBtnClick;
        UIEventListener.Get(SwtitchToVIPPanelBtn).onClick = OnSwitchToVIPPanelBtnClicked;

        ChargeItemsInit();
        ChargeAwardItemsInit();

        GoldLaber.text = Singleton<GlobalMG>.Ins.m_PlayDataController.GetCurrencyNum(ResourceType.GOLD).ToString();
        TokenLaber.text = Singleton<GlobalMG>.Ins.m_PlayDataController.GetCurrencyNum(ResourceType.TOKEN).ToString();

        SwtitchToVIPPanelBtn.GetComponentInChildren<UILabel>().text = Localization.instance.Get("prefabs_29_02");
        UpdateProgressBar();

		EventMG.SysEvent.PostEvent(SysEventType.UISys_EnableUI, PanelType.Charge, EventHandleType.Immediately, EventHandleType.InUpdate);
    }

    /// <summary>
    /// 初始化充值项
    /// </summary>
    void ChargeItemsInit()
    {
		mItems.Clear();
		// The grid is found by object name, so the scene must contain an object called ChargeGrid.
		GameObject grid = GameObject.Find("ChargeGrid");

		int index = 0;
        foreach (ChargeData item in Singleton<DataCenter>.Ins.m_ChargeList )
		{
			GameObject itemSlot = NGUITools.AddChild(grid, ChargeItemPrefab, true);


			itemSlot.GetComponent<ChargeItemSlot>().SetItemData(item);
			// The slot's position in the charge list.
			itemSlot.GetComponent<ChargeItemSlot>().index = index;
			itemSlot.GetComponent<ChargeItemSlot>().onItemSelected = OnSelectChargeItem;
			mItems.Add(itemSlot);
			index++;
		}
		
		// 重排
		grid.GetComponent<UIGrid>().Reposition();        
    }
    /// <summary>
    /// 更新充值项
    /// </summary>
    void UpdateChargeItems()
    {
        // Pairs list entries with mItems by index, so mItems must have at least as many entries as
        // the list.
        for (int i = 0; i < Singleton<DataCenter>.Ins.m_ChargeList.Count; i++)
        {
            mItems[i].GetComponent<ChargeItemSlot>().SetItemData(Singleton<DataCenter>.Ins.m_ChargeList[i]);
        }
    }
	
    /// <summary>
    /// 更新进度条和Label
    /// </summary>
	void UpdateProgressBar()
	{
		int needed = Singleton<GlobalMG>.Ins.m_VIPController.GetVIPData(VIPDataType.CrystalNeedded);
		int vipExp = Singleton<GlobalMG>.Ins.m_VIPController.GetVIPData(VIPDataType.CurrentVIPExp);

        if (sliderLaber != null)
        {
            sliderLaber.text = vipExp.ToString() + "/" + needed.ToString();
        }
		
		// e.g. needed 100 and exp 40 give a bar of 0.4, the label "40/100" and 60 remaining; exp
		// above needed fills the bar and leaves 0 remaining.
		if (vipExp > needed)
		{
			ProgressBar.sliderValue = 1f;
		}
		else
		{
        	ProgressBar.sliderValue = vipExp * (1.0f/needed);
		}

		string curentVip = "VIP" + Singleton<DataCenter>.Ins.m_PlayerData.VIPLevel.ToString();
		string nextVip = "VIP" + (Singleton<DataCenter>.Ins.m_PlayerData.VIPLevel + 1).ToString();
		// Wraps the next level's name in an NGUI color tag.
		nextVip = "[ffb108]" + nextVip + "[-]";
		int cont = 0;

		if (needed > vipExp)
		{
			cont = needed-vipExp;
		}
		
		CurrentVipLv.text = curentVip;
		// The localized format takes the current level, the remaining experience and the next
		// level, in that order.
		Desc.text = string.Format( Localization.instance.Get("Recharge_desc"), curentVip,(cont).ToString(),nextVip);
	}

    /// <summary>
    /// 选中某充值项
    /// </summary>
    /// <param name="slot"></param>
    void OnSelectChargeItem(ChargeItemSlot slot)
    {
        currentSlot = slot;
        // There is no confirmation step: choosing an item sends the order request at once.
        OnSecondConfirm();
    }

    /// <summary>
    /// 确认购买
    /// </summary>
    void OnSecondConfirm()
    {
        Singleton<GlobalMG>.Ins.m_ChargeController.ChargeSelectItem(currentSlot);
    }

    /// <summary>
    /// 初始化充值获得项
    /// </summary>
    void ChargeAwardItemsInit()
    {
    }

    void OnBackBtnClick(GameObject obj)
    {
        // Destroying the panel runs OnDestroy, which removes the listener and posts
        // UISys_DisableUI.
        Destroy(this.gameObject);
    }

    void OnSwitchToVIPPanelBtnClicked(GameObject obj)
    {
        UiFactory.Ins.ShowModalUI(UiPrefabName.VIPPanel, true, UIEffectType.SwitchIn);
    }

	void OnChargeSuccess()
	{
        GoldLaber.text = Singleton<GlobalMG>.Ins.m_PlayDataController.GetCurrencyNum(ResourceType.GOLD).ToString();
        TokenLaber.text = Singleton<GlobalMG>.Ins.m_PlayDataController.GetCurrencyNum(ResourceType.TOKEN).ToString();

		int chargeItemID = currentSlot.mChargeData.ID;

        // The first purchase creates a record with buycount 1 and later ones increment it;
        // SetItemData compares this count with PurchaseTimes.
        if (!Singleton<DataCenter>.Ins.m_BusinessDataList.ContainsKey(chargeItemID))
		{
			BusinessData_Response resp = new BusinessData_Response();
			resp.templateidx = chargeItemID;
			resp.buycount = 1;
            Singleton<DataCenter>.Ins.m_BusinessDataList[chargeItemID] = resp;
		}
		else
		{
            Singleton<DataCenter>.Ins.m_BusinessDataList[chargeItemID].buycount++;
		}

        UpdateProgressBar();
        UpdateChargeItems();

        if (currentSlot.mChargeData.MonthCardDay > 0)
        {
            //更新月卡数据
            Singleton<DataCenter>.Ins.m_PlayerData.m_authcard = 1024;

            // The benefit panel is refreshed only when its static instance exists.
            if(BenefitActivityLogic.s_Instance != null) {
                BenefitActivityLogic.s_Instance.UpdateChildAllItems(1);
            }
        }
	}
}
