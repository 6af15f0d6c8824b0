using UnityEngine;

/// <summary>
/// The window of an item's details.
/// </summary>
public class ItemStaticInfoScript : MonoBehaviour
{
    public UILabel ItemNameLabel;
    public UILabel ItemNumLabel;

    /// <summary>Shows the item; depth moves the window that far in front.</summary>
    public void SetItemInfo(ItemData item, int depth)
    {
        ItemNameLabel.text = Localization.instance.Get("Item_" + item._ConfigId);
        ItemNumLabel.text = item._Num.ToString();
        Vector3 pos = transform.localPosition;
        transform.localPosition = new Vector3(pos.x, pos.y, pos.z - depth);
    }
}
