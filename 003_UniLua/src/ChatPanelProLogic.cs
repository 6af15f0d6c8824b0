using UnityEngine;

/// <summary>The chat panel; it opens on a channel, or on a talk with one role.</summary>
public class ChatPanelProLogic : MonoBehaviour
{
    private TalkLocalType m_TalkType;
    private int m_TalkToUid;
    private string m_TalkToName;

    /// <summary>Opens the talk on the channel, to the role of that uid and name.</summary>
    public void SetDefaultTag(TalkLocalType type, int uid, string name)
    {
        m_TalkType = type;
        m_TalkToUid = uid;
        m_TalkToName = name;
    }
}
