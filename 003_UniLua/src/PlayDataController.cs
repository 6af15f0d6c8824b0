using System.Collections.Generic;

/// <summary>
/// The player's resources and items, read from the player's data for the panels.
/// </summary>
public class PlayDataController
{
    /// <summary>The message that a resource is short (our own id: the game's is not known).</summary>
    private const int ResourceShortMsg = 210000047;

    /// <summary>Follows the changes of the player's gold and tokens.</summary>
    public PlayDataController()
    {
        Singleton<NotificationMG>.Ins.AddListener<int>(AllEvent.Player_Gold_Change, OnGoldChange);
        Singleton<NotificationMG>.Ins.AddListener<int>(AllEvent.Player_Token_Change, OnTokenChange);
    }

    /// <summary>How much of the currency (gold or tokens) the player has.</summary>
    public int GetCurrencyNum(ResourceType type)
    {
        PlayerData player = Singleton<DataCenter>.Ins.m_PlayerData;
        return type == ResourceType.GOLD ? player.gold : player.token;
    }

    /// <summary>Whether the player has at least num of the resource (for CONSUME_ITEM, of the item itemId).</summary>
    public bool GetResourceIsEnoughOrNot(ResourceType type, int num, int itemId = 0)
    {
        if (type != ResourceType.CONSUME_ITEM)
            return GetCurrencyNum(type) >= num;
        int count = 0;
        foreach (ItemData item in Singleton<DataCenter>.Ins.m_PlayerData.m_ItemDatas.Values)
            if (item._ConfigId == itemId)
                count += item._Num;
        return count >= num;
    }

    /// <summary>As GetResourceIsEnoughOrNot; a shortage also pops the box that tells it, when asked.</summary>
    public bool GetResourceIsEnoughOrNotAndPopBox(ResourceType type, int num, bool popBox = true, int itemId = 0)
    {
        if (GetResourceIsEnoughOrNot(type, num, itemId))
            return true;
        if (popBox)
            BaseMonoMG<AlertMsgData>.Ins.addPopGameAlert(ProvisoAlertType.kProvisoNoneAlert, GameAlertType.kPopNormal, MsgAlertType.kNone, new CombatEventData(ResourceShortMsg));
        return false;
    }

    /// <summary>Puts the hero's equipment on it: each equipment among the items in the slot of its Type (the Item table's).</summary>
    public void InitHeroEquipment(RoleData role, Cmd.ItemList_Response items)
    {
        role._Gears.Clear();
        foreach (Cmd.ItemData_Response item in items.list)
        {
            ItemConfig config = Singleton<ConfigMG>.Ins.m_ItemTable.GetConfigByKey(item.tid);
            if (config != null && config.MainType == (int)ItenMainType.Equipment)
                role._Gears[(GearType)config.Type] = item.tid;
        }
    }

    private void OnGoldChange(int change)
    {
        Singleton<DataCenter>.Ins.m_PlayerData.gold += change;
    }

    private void OnTokenChange(int change)
    {
        Singleton<DataCenter>.Ins.m_PlayerData.token += change;
    }

    /// <summary>The player's item of that idx, or null.</summary>
    public ItemData GetItemDataById(int id)
    {
        ItemData item;
        Singleton<DataCenter>.Ins.m_PlayerData.m_ItemDatas.TryGetValue(id, out item);
        return item;
    }

    /// <summary>How many of the items of that config id the player has in the bag (a BagType: the items' main type).</summary>
    public int GetItemNumByConfigId(int configId, int bagType)
    {
        int count = 0;
        foreach (ItemData item in Singleton<DataCenter>.Ins.m_PlayerData.m_ItemDatas.Values)
            if (item._ConfigId == configId && Singleton<ConfigMG>.Ins.m_ItemTable.GetConfigByKey(configId).MainType == bagType)
                count += item._Num;
        return count;
    }

    /// <summary>Takes num of the items of that config id from the player; an item used up goes.</summary>
    public void DeleteItemFromConfigID(int configId, int num)
    {
        Dictionary<int, ItemData> items = Singleton<DataCenter>.Ins.m_PlayerData.m_ItemDatas;
        foreach (ItemData item in new List<ItemData>(items.Values))
        {
            if (num <= 0)
                break;
            if (item._ConfigId != configId)
                continue;
            int taken = item._Num < num ? item._Num : num;
            item._Num -= taken;
            num -= taken;
            if (item._Num == 0)
                items.Remove(item._Idx);
        }
    }

    /// <summary>
    /// The player's items of the main type whose member (the quality) is below the value
    /// (compare 0), above it (1) or equal to it (2).
    /// </summary>
    public List<ItemData> GetItemListByLv(ItemDataMemberType member, ItenMainType mainType, int value, int compare)
    {
        List<ItemData> list = new List<ItemData>();
        foreach (ItemData item in Singleton<DataCenter>.Ins.m_PlayerData.m_ItemDatas.Values)
        {
            if (Singleton<ConfigMG>.Ins.m_ItemTable.GetConfigByKey(item._ConfigId).MainType != (int)mainType)
                continue;
            int order = item._quality.CompareTo(value);
            if (compare == 2 ? order == 0 : compare == 1 ? order > 0 : order < 0)
                list.Add(item);
        }
        return list;
    }
}
