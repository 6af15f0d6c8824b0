/*
 * A checkbox row for a Facebook friend in the invite list. setData stores the entry, then
 * RefreshUI shows the cached head texture, or hides the head and shows the name, before setting
 * the check state. Toggling the checkbox broadcasts Select_Invite_Friend with the entry and the
 * new state.
 */
using UnityEngine;

public class InviteFriendItemLogic : MonoBehaviour 
{
    public UITexture HeadTexture;
    public UILabel   Name;
    public UICheckbox Selected;

    private FacebookData m_data;

    void RefreshUI()
    {
        if (Singleton<DataCenter>.Ins.m_FriendData.m_AllFacebookHeadTex.ContainsKey(m_data.Id))
        {
            HeadTexture.gameObject.SetActive(true);
            HeadTexture.mainTexture = Singleton<DataCenter>.Ins.m_FriendData.m_AllFacebookHeadTex[m_data.Id];
        }
        else
        {
            // The name label is written only when no cached head texture exists.
            HeadTexture.gameObject.SetActive(false);
            Name.text = m_data.Name;
        }
    }

    void RefreshHeadTexture(string id, Texture tex)
    {
        // Textures for other IDs are ignored. A matching texture is also stored on the data entry
        // itself.
        if (m_data.Id == id)
        {
            DebugEx.Info("m_data.Id :" + m_data.Id);
            m_data.tex = tex;
            if (HeadTexture != null)
            {
                HeadTexture.mainTexture = tex;
            }
        }
    }

    void OnActivate(bool IsActivate)
    {
        Singleton<NotificationMG>.Ins.Broadcast(AllEvent.Select_Invite_Friend, m_data, IsActivate);
    }

    public void setData(FacebookData data, bool isChecked)
    {
        m_data = data;
        RefreshUI();
        Selected.isChecked = isChecked;
    }
}
