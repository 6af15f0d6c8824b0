using UnityEngine;

/// <summary>
/// The window of a player picked in the chat or a banner: who it is.
/// </summary>
public class ChatContactPanelLogic : MonoBehaviour
{
    public UILabel FriendNameLabel;

    /// <summary>The player to contact, by name when known, else by id.</summary>
    public void SetFriendUID(string friendName, int uid)
    {
        FriendNameLabel.text = string.IsNullOrEmpty(friendName) ? uid.ToString() : friendName;
    }
}
