/*
 * One entry in the charge panel. On Awake it finds its child widgets by fixed names, hides the
 * highlight and sets the limit label; on Start its buy button is routed to onItemSelected.
 * SetItemData stores the ChargeData, loads both icon textures and fills the name, price and bonus
 * text. It shows or hides the purchase-limit badge by comparing the player's buy count for that
 * item with its PurchaseTimes.
 */
using UnityEngine;

public class ChargeItemSlot : MonoBehaviour
{
    private UITexture _Icon;
    private UITexture _MoneyIcon;
    private UISprite _HighlightBackground;
    private UILabel _Name;
    private UILabel _Attrib;
    private UILabel _Money;
    private GameObject _BuyLimit;
    public GameObject BuyBtn;
    public UILabel _BuyLimitText;
    public int index;
    public delegate void OnItemSelected(ChargeItemSlot slot);
    public OnItemSelected onItemSelected;
    public ChargeData mChargeData;
    /// <summary>
    /// findResources must run first because SetHighlightBackground uses the _HighlightBackground it
    /// assigns.
    /// </summary>
    void Awake()
    {
        findResources();
        SetHighlightBackground(false);
        setPanelLabel();
    }
    void Start()
    {
        UIEventListener.Get(BuyBtn).onClick = OnBuyBtnClick;
    }
    private void setPanelLabel()
    {
        _BuyLimitText.text = Localization.instance.Get("prefabs_25_01");
    }
    private void findResources()
    {
        // Transform.FindChild returns null for a missing name, so GetComponent throws when the
        // prefab lacks one of these children.
        _Icon = transform.FindChild("ItemIcon").GetComponent<UITexture>();
        _HighlightBackground = transform.FindChild("HighlightBackground").GetComponent<UISprite>();
        _Name = transform.FindChild("ItemNameLabel").GetComponent<UILabel>();
        _Attrib = transform.FindChild("ItemAttrib").GetComponent<UILabel>();
        _Money = transform.FindChild("Button").FindChild("MoneyLabel").GetComponent<UILabel>();
        _MoneyIcon = transform.FindChild("Button").FindChild("MoneyIcon").GetComponent<UITexture>();
        _BuyLimit = transform.FindChild("BuyLimit").gameObject;
    }

    /// <summary>
    /// 设置物品信息
    /// </summary>
    /// <param name="config"></param>
    public void SetItemData(ChargeData config)
    {
        mChargeData = config;
        // If no texture is found, the widget keeps whatever texture it already had.
        TexTexture tex = Singleton<TextureAtlasMG>.Ins.getTextureByName(config.RechargeIconName, config.RechargeIconAtlas, null);
        if (tex != null)
        {
            tex.setUITexture(_Icon);
		}

        TexTexture monTex = Singleton<TextureAtlasMG>.Ins.getTextureByName(config.CurrencyIcon, config.CurrencyAtlas, null);
        if (monTex != null)
        {
			monTex.setUITexture(_MoneyIcon);
		}

        _Attrib.text = string.Empty;

		//限时活动
		if (config.PurchaseTimes >= 0)
		{
			// With PurchaseTimes zero or more, the badge and bonus text show while the buy count
			// is below it or no buy record exists; e.g. PurchaseTimes 1 and buycount 1 hides both.
			// A negative value leaves them as they were.
			if (Singleton<DataCenter>.Ins.m_BusinessDataList.ContainsKey(config.ID))
			{
				if (Singleton<DataCenter>.Ins.m_BusinessDataList[config.ID].buycount < config.PurchaseTimes)
				{
					_BuyLimit.SetActive(true);
                    _Attrib.gameObject.SetActive(true);
				}
				else
				{
					_BuyLimit.SetActive(false);
                    _Attrib.gameObject.SetActive(false);
				}
			}
			else
			{
				_BuyLimit.SetActive(true);
                _Attrib.gameObject.SetActive(true);
			}
		}

		// The bonus text is set only for items that grant gold; otherwise it stays empty from
		// above.
		if (config.GoldNumber != 0)
		{
            _Attrib.text = string.Format(Localization.instance.Get("Vip_Text_001"), config.GoldNumber.ToString());
		}

		// Month cards hide the limit badge whatever the buy counts decided above.
		if (config.MonthCardDay > 0)
		{
			_BuyLimit.SetActive(false);
		}
		
		_Name.text = Localization.instance.Get(config.RechargeName);
        _Money.text = Localization.instance.Get(config.ShowPrice);
    }

    public void SetHighlightBackground(bool active)
    {
        _HighlightBackground.transform.gameObject.SetActive(active);
    }

    void OnClick()
    {
    }

    /// <summary>
    /// Does nothing until the owning panel assigns onItemSelected.
    /// </summary>
    private void OnBuyBtnClick(GameObject obj)
    {
        if (onItemSelected != null)
        {
            onItemSelected(this);
        }
    }


    void Update()
    {
    }
}
