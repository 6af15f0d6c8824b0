using UnityEngine;

/// <summary>
/// Another player's role, opened from a list of players: its name, level, VIP level, guild, fight
/// power and head. The close button closes the panel.
/// </summary>
public class ShowChatRoleInfoPanel : MonoBehaviour
{
    public UILabel NameLabel;
    public UILabel LevelLabel;
    public UILabel VipLabel;
    public UILabel GuildLabel;
    public UILabel FightLabel;
    public UITexture HeadTexture;
    public GameObject CloseBtn;

    void Start()
    {
        UIEventListener.Get(CloseBtn).onClick = OnCloseBtnClick;
    }

    public void SetData(int uid, string name, int level, int vipLevel, string guildName, int fightCapacity, int avatar)
    {
        NameLabel.text = name;
        LevelLabel.text = "Lv:" + level;
        VipLabel.text = "VIP" + vipLevel;
        GuildLabel.text = guildName;
        FightLabel.text = fightCapacity.ToString();
        MercenaryHeadConfig head = Singleton<ConfigMG>.Ins.m_MercenaryHeadTable.GetConfigByKey(avatar);
        if (head != null)
            Singleton<TextureAtlasMG>.Ins.getTextureByName(head.ImageIcon, head.ImageAtlas).setUITexture(HeadTexture);
    }

    void OnCloseBtnClick(GameObject go)
    {
        UiFactory.Ins.UnshowUI(gameObject);
    }
}
