using System.Collections.Generic;

/// <summary>
/// One hero of the player.
/// </summary>
public class RoleData
{
    public int heroID;
    public int _ConfigId;
    public int _Level;
    /// <summary>The exp gained in the current level.</summary>
    public int exptub;
    public int _EvoloveStar;
    public int _Quality;
    public int expQuality;
    public string _ImageIcon;
    public RoleSkillDatas _skillDatas = new RoleSkillDatas();
    public Cmd.ItemList_Response equipList = new Cmd.ItemList_Response();
    /// <summary>The equipment the hero wears, by slot: the item's config id (the avatar's is its AvatarEquipment row).</summary>
    public Dictionary<GearType, int> _Gears = new Dictionary<GearType, int>();
    /// <summary>What the hero's equipment adds to its attributes, by attribute.</summary>
    public Dictionary<int, int> m_EquipAttributes = new Dictionary<int, int>();
    /// <summary>The hero's attributes, by attribute (its max HP: [8]._PropertiesChangeByValue[5]).</summary>
    public Dictionary<int, RoleAttributeData> m_AttributeDatas = new Dictionary<int, RoleAttributeData>();

    public int GetEvoloveStar()
    {
        return _EvoloveStar;
    }

    public void SetEvoloveStar(int star)
    {
        _EvoloveStar = star;
    }

    public int GetQuality()
    {
        return _Quality;
    }

    /// <summary>Sets the hero's quality (as the server gives it when isServerData).</summary>
    public void SetQuality(int quality, bool isServerData)
    {
        _Quality = quality;
    }

    /// <summary>Sums up what the equipment adds to the hero's attributes (each equipment's Attribute and AttributeValue in the Item table).</summary>
    public void CalculateHeroAttribute(Cmd.ItemList_Response equips)
    {
        m_EquipAttributes.Clear();
        foreach (Cmd.ItemData_Response item in equips.list)
        {
            ItemConfig config = Singleton<ConfigMG>.Ins.m_ItemTable.GetConfigByKey(item.tid);
            if (config == null || config.MainType != (int)ItenMainType.Equipment)
                continue;
            int value;
            m_EquipAttributes.TryGetValue(config.Attribute, out value);
            m_EquipAttributes[config.Attribute] = value + config.AttributeValue;
        }
    }
}
