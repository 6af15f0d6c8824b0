using UnityEngine;

/// <summary>
/// A hero's card: its picture, name and description (the ActorCommon table's).
/// </summary>
public class HeroAttributeInfoPanelLogic : MonoBehaviour
{
    public UITexture HeroTexture;
    public UILabel NameLabel;
    public UILabel DescribeLabel;

    public void setData(int heroId)
    {
        ActorCommonConfig config = Singleton<ConfigMG>.Ins.m_ActorCommonTable.GetConfigByKey(heroId);
        Singleton<TextureAtlasMG>.Ins.getTextureByName(config.Inset, config.InsetAtlas).setUITexture(HeroTexture);
        NameLabel.text = Localization.instance.Get(config.Name);
        DescribeLabel.text = Localization.instance.Get(config.Describe);
    }
}
