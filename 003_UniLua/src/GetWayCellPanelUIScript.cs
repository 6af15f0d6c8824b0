/*
 * One row in the get-way list. Static Create loads the row prefab, runs Init on the prefab's own
 * component to store the jump config values and set the icon and name, and returns that component
 * for the caller to instantiate. On click, the row routes a too-low corps level to SystemMG,
 * blocks a locked level target with an alert, presets the shop purchase for items sold in a shop,
 * and then jumps through PanelJumpMG by config ID.
 */
using UnityEngine;

public class GetWayCellPanelUIScript : MonoBehaviour
{
    public UIButton WayBtn;
    public UITexture IconTexture;
    public UILabel NameLable;

    [HideInInspector]
    public GetGoodWayPanelUIScript m_GetGoodsWay;
    [HideInInspector]
    public int m_GotoId;
    [HideInInspector]
    public int m_ItemId;
    [HideInInspector]
    public int m_UnlockLevel;
    [HideInInspector]
    public int m_RelateSystemID;

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(WayBtn.gameObject).onClick = OnWayBtnClicked;
    }

    void OnWayBtnClicked(GameObject obj)
    {
        // When the corps level is below UnlockLevel, only GetSystemIfOpen is called for the
        // related system, and no jump happens.
        if (m_UnlockLevel > Singleton<DataCenter>.Ins.m_PlayerData._CorpsLevel)
        {
            Singleton<SystemMG>.Ins.GetSystemIfOpen((MaimSceneMenuType)m_RelateSystemID, true);
            return;
        }

        JumpInterfaceConfig jumpInterfaceConfig = Singleton<ConfigMG>.Ins.m_JumpInterfaceTable.GetConfigByKey(m_GotoId);
        // The lock check applies only to Level jumps with a positive Parameter2. Parameter2 is
        // used as the index into levelInfos.
        if ((PanelType)jumpInterfaceConfig.JumpSystem == PanelType.Level && 0 < jumpInterfaceConfig.Parameter2)
        {
            if (Singleton<DataCenter>.Ins.m_LevelData.levelInfos[jumpInterfaceConfig.Parameter2].isLocked)
            {
                BaseMonoMG<AlertMsgData>.Ins.addPopGameAlert(ProvisoAlertType.kProvisoNoneAlert, GameAlertType.kPopNormal, MsgAlertType.kNone, new CombatEventData(210100111), null);
                return;
            }
        }
        // Items with a ShopId above zero are preset in the buy box with a count of 999 before the
        // jump.
        if (Singleton<ConfigMG>.Ins.m_ItemTable.GetConfigByKey(m_ItemId).ShopId > 0)
        {
            BaseMonoMG<StoreBuyAndSellBox>.Ins.SetBuyItem(m_ItemId, 999);
        }
        Singleton<PanelJumpMG>.Ins.JumpByConfigID(m_GotoId,null);
    }

    protected bool Init(int aWayId,GetGoodWayPanelUIScript aGetGoodsWay,int aItemId)
    {

        ItemJumpConfig config = Singleton<ConfigMG>.Ins.m_ItemJumpTable.GetConfigByKey(aWayId);
        // A missing config or texture is logged and returns false. Create then returns null, and
        // the list skips the row.
        if (null == config)
        {
            DebugEx.Error("itemJumpConfig ID is null");
            return false;
        }

        TexTexture tex = Singleton<TextureAtlasMG>.Ins.getTextureByName(config.IconName, config.IconAtlas, null);
        if (tex == null)
        {
            DebugEx.Error("itemJumpConfig IconName or IconAtlas is error");
            return false;
        }
        tex.setUITexture(IconTexture);

        m_GetGoodsWay = aGetGoodsWay;
        m_GotoId = config.JumpInterfaceID;
        m_ItemId = aItemId;
        m_UnlockLevel = config.UnlockLevel;
        m_RelateSystemID = config.RelateSystemID;
        NameLable.text = Localization.instance.Get(config.JumpName);
        return true;
    }

    public static GetWayCellPanelUIScript Create(int aWayId, GetGoodWayPanelUIScript aGetGoodsWay, int aItemId)
    {
        // This is the loaded prefab itself, not an instance. Init writes its values onto it before
        // the caller instantiates it.
        GameObject objPrefab = DynamicResourceMG.Ins.WWWLoadAssetbundlePrefab("Prefab/UI/GetGoodsWay/GetGoodsWayCellPanel") as GameObject;
        if (null == objPrefab)
        {
            DebugEx.Error("prefab load failed");
            return null;
        }
        GetWayCellPanelUIScript panelScript = objPrefab.GetComponent<GetWayCellPanelUIScript>();
        if (!panelScript.Init(aWayId, aGetGoodsWay, aItemId))
        {
            return null;
        }

        return panelScript;
    }
}
