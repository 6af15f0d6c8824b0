using UnityEngine;

/// <summary>One row of the guild's log: its time and what happened, by the entry's type.</summary>
public class GuildLogItemLogic : MonoBehaviour
{
    public UILabel TimeLabel;
    public UILabel EventLabel;

    public void setData(Cmd.GuildLog_Response data)
    {
        TimeLabel.text = UnityUtility.GetSerTimeToLocalTimeStringNotSeconds(data.time);
        EventLabel.text = string.Format(Localization.instance.Get("Guild_Log_" + data.type), data.rolename);
    }
}
