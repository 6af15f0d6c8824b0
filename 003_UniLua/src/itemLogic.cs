using UnityEngine;

/// <summary>An item's icon, from the item's config, with a count.</summary>
public class itemLogic : MonoBehaviour
{
    public UITexture ItemIcon;
    public UILabel NumLabel;

    public void setIconState(ItemConfig config, int num)
    {
        Singleton<TextureAtlasMG>.Ins.getTextureByName(config.IconName, config.IconAtlas).setUITexture(ItemIcon);
        NumLabel.text = num.ToString();
    }
}
