using UnityEngine;

/// <summary>
/// A hero's head in a team: its portrait from the hero's config, with its quality and stars kept
/// for the frame; empty until a hero is set.
/// </summary>
public class RoleHeadIamgeAnimation : MonoBehaviour
{
    public UITexture HeadTexture;
    /// <summary>The frame style of the head.</summary>
    public int TypeGear;

    public int ConfigId { get; private set; }
    public int Quality { get; private set; }
    public int EvoloveStar { get; private set; }

    /// <summary>Shows the hero of that config with its quality and stars.</summary>
    public void createItemAnimationGO(int configId, int quality, int evoloveStar)
    {
        ConfigId = configId;
        Quality = quality;
        EvoloveStar = evoloveStar;
        ActorCommonConfig config = Singleton<ConfigMG>.Ins.m_ActorCommonTable.GetConfigByKey(configId);
        if (config != null)
            Singleton<TextureAtlasMG>.Ins.getTextureByName(config.ImageIcon, config.ImageAtlas).setUITexture(HeadTexture);
        HeadTexture.gameObject.SetActive(true);
    }

    /// <summary>Empties the head.</summary>
    public void ResetItemAnimationData()
    {
        ConfigId = 0;
        HeadTexture.mainTexture = null;
        HeadTexture.gameObject.SetActive(false);
    }
}
