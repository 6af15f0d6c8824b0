/*
 * A row for a player the user has invited. setData fills in the name, level, server name, head
 * icon and quality frame from the head config. Clicking opens the role-info panel only when the
 * invited player is on the same logic server as the current login.
 */
using UnityEngine;
using Cmd;

public class HasInviteFriendItemLogic : MonoBehaviour
{
    public UITexture HeadTexture;
    public UISprite HeadQualitySprite;
    public UILabel Name;
    public UILabel Level;
    public UILabel Server;

    private MyInvitePlayer RoleInfor;

	void OnClick()
    {
        if (RoleInfor.service_id != Singleton<DataCenter>.Ins.mGameLoginLogicData.logicSrvInfo.logicServId)
        {
            return;
        }

        GameObject goChatRoleInfoPanel = UiFactory.Ins.ShowModalUI(UiPrefabName.ShowChatRoleInfoPanel);
        goChatRoleInfoPanel.GetComponent<ShowChatRoleInfoPanel>().SetData(RoleInfor.uid, RoleInfor.name, RoleInfor.mclv, 0, string.Empty, 0, RoleInfor.avatar);
    }

    public void setData(MyInvitePlayer roleInfor)
    {
        RoleInfor = roleInfor;
        Name.text = roleInfor.name;
        Level.text = "Lv:" + roleInfor.mclv;
        Server.text = Singleton<DataCenter>.Ins.mGameLoginLogicData.getServerNameById(roleInfor.service_id);
        // An avatar of 0 is replaced with a default head ID. The new value is written back into
        // the passed MyInvitePlayer.
        if (roleInfor.avatar == 0)
        {
            roleInfor.avatar = 100100001;
        }
        MercenaryHeadConfig conf = Singleton<ConfigMG>.Ins.m_MercenaryHeadTable.GetConfigByKey(roleInfor.avatar);
        // For an unknown avatar the method returns here, so the icon and frame keep whatever they
        // showed before.
        if (conf == null)
        {
            return;
        }
        TexTexture tex = Singleton<TextureAtlasMG>.Ins.getTextureByName(conf.ImageIcon, conf.ImageAtlas, null);
        if (tex != null && HeadTexture != null)
        {
            tex.setUITexture(HeadTexture);
        }
        // For example, Quality 3 gives the sprite name "slot_3_1".
        HeadQualitySprite.spriteName = "slot_" + conf.Quality + "_1";
    }
}
