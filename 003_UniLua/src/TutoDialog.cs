using UnityEngine;

/// <summary>
/// The tutorial's talk, over the screen: it shows a talk of the EventBase table (its text, in its
/// colour); a click on it ends the talk: it hides, and Tuto_Fini_One_Talk is broadcast.
/// </summary>
public class TutoDialog : MonoBehaviour
{
    public UILabel m_Text;

    public void DisplayTalk(EventTalkConfig _Config)
    {
        m_Text.text = _Config.TextContent();
        m_Text.color = _Config.TextColor();
    }

    void OnClick()
    {
        gameObject.SetActive(false);
        Singleton<NotificationMG>.Ins.Broadcast(AllEvent.Tuto_Fini_One_Talk);
    }
}
