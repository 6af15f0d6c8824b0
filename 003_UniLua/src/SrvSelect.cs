using UnityEngine;

/// <summary>
/// The server select panel: one button a server, by pages of twenty; a click chooses the server
/// for the start screen and closes the panel.
/// </summary>
public class SrvSelect : MonoBehaviour
{
    public GameObject SrvGrid;

    void Start()
    {
        GameLoginLogicData data = Singleton<DataCenter>.Ins.mGameLoginLogicData;
        data.feedSrvInformationToViewModel();
        int row = 0;
        foreach (SrvUiUtems page in data.AllSrvUiUtems)
        {
            foreach (SrvUiItem item in page.SrvUiUtemList)
            {
                GameObject button = new GameObject("Srv" + item.sid);
                button.transform.parent = SrvGrid.transform;
                button.transform.localPosition = new Vector3(0, -40 * row++, 0);
                button.AddComponent<BoxCollider>().size = new Vector3(200, 36, 1);
                button.AddComponent<UILabel>().text = item.Name;
                int sid = item.sid;
                UIEventListener.Get(button).onClick = go => OnSrvClick(sid);
            }
        }
    }

    private void OnSrvClick(int sid)
    {
        Singleton<NotificationMG>.Ins.Broadcast<int>(AllEvent.Refresh_CurrentSrv, sid);
        UiFactory.Ins.UnshowUI(gameObject);
    }

    /// <summary>The server of that id in the server list, or null.</summary>
    public static Cmd.Balance_Reponse.Server FindfSrvFromSrvSid(int srvSid)
    {
        foreach (Cmd.Balance_Reponse.Server server in Singleton<DataCenter>.Ins.mGameLoginLogicData.srvList)
        {
            if (server.sid == srvSid)
                return server;
        }
        return null;
    }
}
