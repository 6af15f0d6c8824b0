/*
 * Shows an item and the places where it can be obtained. Static Create counts the player's stock
 * of the item in the consumable bag, opens the modal panel and calls Init. Init shows the icon, a
 * quality-colored name and the need/own counts, then builds one GetWayCellPanelUIScript row per
 * comma-separated ID in the item config's ItemJumpID. Start posts an enable event for
 * PanelType.GetGoodsWay, and OnDestroy posts the matching disable event.
 */
using UnityEngine;


public class GetGoodWayPanelUIScript : MonoBehaviour
{
    public UIButton CloseBtn;
    public UITexture IconTexture;
    public UISprite IconBackgroundSprite;
    public UILabel NameLabel;
    public UILabel NumLabel;
    public UIGrid WayGrid;
    public UILabel NoneLabel;
    public UILabel WayLabel;

	void Start ()
    {
        LabelTextInit();
        UIEventListener.Get(CloseBtn.gameObject).onClick = OnCloseBtnClicked;
        // The enable event is handled immediately. The disable event in OnDestroy balances it.
        EventMG.SysEvent.PostEvent(SysEventType.UISys_EnableUI, PanelType.GetGoodsWay, EventHandleType.Immediately);
	}

    void OnDestroy()
    {
        EventMG.SysEvent.PostEvent(SysEventType.UISys_DisableUI, PanelType.GetGoodsWay);
    }

    void LabelTextInit()
    {
        WayLabel.text = Localization.instance.Get("prefabs_44_01");
    }

	void OnCloseBtnClicked(GameObject obj)
    {
        UiFactory.Ins.UnshowUI(gameObject);
    }

    protected void Init(int aGoodsId,int aGoodsNum,int aNeedNum)
    {
        ItemConfig config = Singleton<ConfigMG>.Ins.m_ItemTable.GetConfigByKey(aGoodsId);
        TexTexture tex = Singleton<TextureAtlasMG>.Ins.getTextureByName(config.IconName, config.IconAtlas, null);
        // If the icon texture is missing, Init returns here, leaving the name, count and way list
        // unset.
        if (tex==null)
        {
            return;
        }
        tex.setUITexture(IconTexture);

        // Gold, purple and blue items wrap the name in a color tag whose value is read from the
        // setting table, closed by [-]. Every other quality uses the plain name and the slot_1_1
        // frame.
        switch (config.Quality)
        {
            case (int)ItemQualityType.kGoldQuality:
                IconBackgroundSprite.spriteName = "slot_4_1";
                NameLabel.text = "[" + Singleton<ConfigMG>.Ins.m_SettingTable.GetConfigByKey("Orange").Value
                    + "]" + Localization.instance.Get(config.NameKey) + "[-]";
                break;
            case (int)ItemQualityType.kPurpleQuality:
                IconBackgroundSprite.spriteName = "slot_3_1";
                NameLabel.text = "[" + Singleton<ConfigMG>.Ins.m_SettingTable.GetConfigByKey("Violet").Value
                    + "]" + Localization.instance.Get(config.NameKey) + "[-]";
                break;
            case (int)ItemQualityType.kBlueQuality:
                IconBackgroundSprite.spriteName = "slot_2_1";
                NameLabel.text = "[" + Singleton<ConfigMG>.Ins.m_SettingTable.GetConfigByKey("Blue").Value
                    + "]" + Localization.instance.Get(config.NameKey) + "[-]";
                break;
            default:
                IconBackgroundSprite.spriteName = "slot_1_1";
                NameLabel.text = Localization.instance.Get(config.NameKey);
                break;
        }

        // A need of zero hides the count. Otherwise the need is shown with the owned count in
        // brackets, colored by one of two tags. For example, need 5 with 3 owned uses the first
        // tag, and need 5 with 7 owned uses the second.
        if (aNeedNum == 0)
        {
            NumLabel.text = string.Empty;
        } 
        else if (aGoodsNum < aNeedNum)
        {
            NumLabel.text = aNeedNum.ToString() +"([B22222]"+ aGoodsNum.ToString()+ "[-])";
        }
        else
        {
            NumLabel.text = aNeedNum.ToString() + "([098C2B]" + aGoodsNum.ToString() + "[-])";
        }

        // An ItemJumpID exactly equal to 210200000 shows NoneLabel with that jump config's name
        // and returns without building rows. Any other value hides NoneLabel and goes on to the
        // loop.
        if (string.Compare(config.ItemJumpID, "210200000") != 0)
        {
            NoneLabel.gameObject.SetActive(false);
        }
        else
        {
            ItemJumpConfig jumpConfig = Singleton<ConfigMG>.Ins.m_ItemJumpTable.GetConfigByKey(210200000);
            NoneLabel.text = Localization.instance.Get(jumpConfig.JumpName);
            return;
        }

        string[] IDArray = config.ItemJumpID.Split(',');

        // IDs whose row cannot be created return null and are skipped. For example, "a,b" builds
        // at most two rows.
        foreach (string ID in IDArray)
        {
            GetWayCellPanelUIScript script = GetWayCellPanelUIScript.Create(TypeFunc.GetIntFromString(ID), this, aGoodsId);
            if (null != script)
            {
                // NGUITools.AddChild instantiates a copy of the returned object under the grid.
                // The configured values travel with that copy.
                NGUITools.AddChild(WayGrid.gameObject, script.gameObject);
            }            
        }
    }

    public static void Create(int aGoodsId,int aNeedNum)
    {
        // Only the consumable bag is counted.
        int iGoodsNum = Singleton<GlobalMG>.Ins.m_PlayDataController.GetItemNumByConfigId(aGoodsId,(int) BagType.Consumable);
        GameObject panel = UiFactory.Ins.ShowModalUI(UiPrefabName.GetGoodsWay, false, UIEffectType.PopOut);
        panel.GetComponent<GetGoodWayPanelUIScript>().Init(aGoodsId, iGoodsNum, aNeedNum);
    }
}
