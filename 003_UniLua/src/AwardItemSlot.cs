using UnityEngine;

/// <summary>
/// An award item: the item's icon and count (as itemLogic shows them) and a name line.
/// </summary>
public class AwardItemSlot : itemLogic
{
    public UILabel NameLaber;

    /// <summary>Shows the item of the Item table, its count when asked, at that place.</summary>
    public void SetItemByConfig(int itemId, bool showNum, Vector3 localPosition, int num)
    {
        setIconState(Singleton<ConfigMG>.Ins.m_ItemTable.GetConfigByKey(itemId), num);
        NumLabel.gameObject.SetActive(showNum);
        transform.localPosition = localPosition;
    }
}
