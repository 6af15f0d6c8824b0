using UnityEngine;

/// <summary>
/// A hero of a team seen from outside: its name and level. The close button closes the panel.
/// </summary>
public class TeamInforPanelLogic : MonoBehaviour
{
    public UILabel NameLabel;
    public UILabel LevelLabel;
    public GameObject CloseBtn;

    void Start()
    {
        UIEventListener.Get(CloseBtn).onClick = OnCloseBtnClick;
    }

    /// <summary>Shows the hero at that place of the friend's team of that type, as the friend data holds it.</summary>
    public void SetFriendUID(int uid, int index, Cmd.TeamType type)
    {
        FriendData friends = Singleton<DataCenter>.Ins.m_FriendData;
        int heroId = friends.m_FriendTeamList[uid][index];
        RoleData role = friends.m_FriendDetailedInfor[heroId.ToString() + uid.ToString()];
        NameLabel.text = Localization.instance.Get(Singleton<ConfigMG>.Ins.m_ActorCommonTable.GetConfigByKey(role._ConfigId).Name);
        LevelLabel.text = role._Level.ToString();
    }

    void OnCloseBtnClick(GameObject go)
    {
        UiFactory.Ins.UnshowUI(gameObject);
    }
}
