using UnityEngine;

/// <summary>One row of the guild's members: the name, the post, online or not, today's contribution.</summary>
public class GuildMemberItemLogic : MonoBehaviour
{
    public UILabel NameLabel;
    public UILabel PostLabel;
    public UILabel StateLabel;
    public UILabel ContributionLabel;

    public void setData(Cmd.GuildMemberData data)
    {
        NameLabel.text = data.rolename;
        PostLabel.text = Localization.instance.Get("Guild_Post_" + data.guildpost);
        StateLabel.text = Localization.instance.Get(data.online ? "Guild_Online" : "Guild_Offline");
        ContributionLabel.text = data.todaycb.ToString();
    }
}
