/*
 * Keeps login and server-selection state and groups the server list into pages of twenty for
 * display. Initialize() resets the groups and sizes srvTable from the current srvList count.
 * feedSrvInformationToViewModel builds the groups on its first call and refreshes them in place on
 * later calls. getServerNameById maps a server id to its name.
 */
using System.Collections.Generic;
using Cmd;
using UnityEngine;

public class GameLoginLogicData
{
    public LoginInfo loginInfo;
    public LogicSrvInfo logicSrvInfo;
    public List<Balance_Reponse.Server> srvList = new List<Balance_Reponse.Server>();
    public int[] srvTable;

    public string isAutoLogin = "yes";
	public bool needLoadOnlineReward;
    public bool needLoadActivityData;

    /// <summary>
    /// 服务器分组，每组二十个服务器
    /// </summary>
    public List<SrvUiUtems> AllSrvUiUtems = new List<SrvUiUtems>();
    public bool IsFirstCreateHero;

    public void Initialize()
    {
        AllSrvUiUtems.Clear();

        loginInfo = new LoginInfo();
        logicSrvInfo = new LogicSrvInfo();

        // Sized from srvList as it stands at this moment: 45 servers give 45/20+1 = 3 slots.
        srvTable = new int[srvList.Count / 20 + 1];

    }

    /// <summary>
    /// 服务器信息放置列表
    /// </summary>
    public void feedSrvInformationToViewModel()
    {
        // Once groups exist, they are only refreshed in place at index i*20+j; their number and
        // sizes stay the same even if srvList has changed.
        if (AllSrvUiUtems.Count > 0)
        {
            for (int i_Count = 0; i_Count < AllSrvUiUtems.Count; i_Count++)
            {
                for (int j_Count = 0; j_Count < AllSrvUiUtems[i_Count].SrvUiUtemList.Count; j_Count++)
                {
                    AllSrvUiUtems[i_Count].SrvUiUtemList[j_Count].position = j_Count;
                    AllSrvUiUtems[i_Count].SrvUiUtemList[j_Count].sid = srvList[i_Count * 20 + j_Count].sid;
                    AllSrvUiUtems[i_Count].SrvUiUtemList[j_Count].state = srvList[i_Count * 20 + j_Count].state;
                    AllSrvUiUtems[i_Count].SrvUiUtemList[j_Count].Name = srvList[i_Count * 20 + j_Count].name;
                }
            }
        }
        else if(srvList.Count > 0)
        {
            // Makes one group per full twenty plus a last group of Count % 20. So 45 servers give
            // sizes 20, 20 and 5, and 40 give 20, 20 and an empty third group. With fewer than 20,
            // only the last-group branch runs, so 15 servers give one group of 15.
            for (int i_Count = 0; i_Count < srvList.Count / 20 + 1; i_Count++)
            {
                if (srvList.Count / 20 > 0)
                {
                    srvTable[i_Count] = 20;
                }

                if (i_Count == srvList.Count / 20)
                {
                    srvTable[i_Count] = srvList.Count % 20;
                }

                SrvUiUtems u = new SrvUiUtems();
                
                for (int j_Count = 0; j_Count < srvTable[i_Count]; j_Count++)
                {
                    SrvUiItem item = new SrvUiItem();

                    item.position = j_Count;
                    item.sid = srvList[i_Count * 20 + j_Count].sid;
                    item.state = srvList[i_Count * 20 + j_Count].state;
                    item.Name = srvList[i_Count * 20 + j_Count].name;

                    u.SrvUiUtemList.Add(item);
                }
                AllSrvUiUtems.Add(u);
            }
        }
    }

    public string getServerNameById( int id )
    {
        foreach(var item in srvList)
        {
            if(item.sid == id)
            {
                return item.name;
            }
        }

        // Falls back to the id as text when no server matches.
        return id.ToString();
    }
}
