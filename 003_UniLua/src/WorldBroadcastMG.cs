/*
 * Holds the queue of server-sent world banner messages and decides which one the scrolling banner
 * shows next. CP_NOTIFY_NEW_BANNER_Handler decodes a BannerList and passes it to the lazily
 * created manager, which wraps each entry, sorts the queue by priority and raises
 * Chat_Recieve_Broadcast_MSG. Each frame, the manager counts down the wait of shown messages and
 * drops those out of repeats or past end_time. The panel asks getNeedShowMsgInfo for a message and
 * reports each finished roll through UpdateMsgInfoByOnceShow.
 */
using UnityEngine;
using System.Collections.Generic;
using Cmd = Protocol;
using ClientProtocol;

/// <summary>
/// 本脚本存放与世界滚动条有关的类型定义
/// </summary>


/// <summary>
/// 一条世界滚动条消息
/// </summary>
public class WorldBroadcastMsg
{
	/// <summary>
	/// Time of the last showing. 0 means never shown, which both the countdown and
	/// getNeedShowMsgInfo rely on.
	/// </summary>
	public int lastShowTime;

	public float leftShowSeconds;

	/// <summary>
	/// The message is dropped once this goes below 0, so repeat 2 gives three showings (2 to 1, 1
	/// to 0, 0 to -1).
	/// </summary>
	public int leftRepeatTimes;

	public bool ifHasShowInChatPanel;

	public ClientProtocol.BannerInfo msgInfo;
}


/// <summary>
/// 世界滚动条
/// </summary>
public class WorldBroadcastMG : MonoBehaviour
{
	/// <summary>
	/// 两条信息显示时间间隔
	/// </summary>
	public int ShowInterval;

	public List<WorldBroadcastMsg> m_MsgList = new List<WorldBroadcastMsg>();

	/// <summary>
	/// Assigned when repeat is 0.
	/// </summary>
	private int foreverShowTimes = 99999999;
		


    private static WorldBroadcastMG m_Instance = null;
    /// <summary>
    /// Lazy singleton: the first call creates a GameObject kept across scene loads, and m_Instance
    /// is set only here.
    /// </summary>
    public static WorldBroadcastMG Instance()
    {
        if (m_Instance == null)
        {
            //这里有可能没有运行Awake进行MonoBehavir的初始化

			GameObject go = new GameObject("WorldBroadcast MG");
            DontDestroyOnLoad(go);
            m_Instance = go.AddComponent<WorldBroadcastMG>();
        }
        return m_Instance;
    }

    void Awake()
    {
		ShowInterval = 5;
    }
	
	// Update is called once per frame
	void Update ()
	{
		UpdateAllMsgLeftShowSeconds();
		CleanNoLeftTimesMsg();
		CleanExpiredMsg();

	}

	/// <summary>
	/// 删除过期的公告
	/// </summary>
	private void CleanExpiredMsg()
	{
		// Expiry is checked only while getCurrentTime returns a positive value.
		if(TimeMG.Instance().getCurrentTime() > 0){
			for (int i = 0; i < m_MsgList.Count; i++)
			{
				if(m_MsgList[i].msgInfo.end_time < TimeMG.Instance().getCurrentTime())
				{
					m_MsgList.RemoveAt(i);
				}
			}
		}
	}

	private void UpdateAllMsgLeftShowSeconds()
	{
		for (int i = 0; i < m_MsgList.Count; i++)
		{
			// Unshown messages keep their full interval; the countdown starts only after the first
			// showing.
			if (m_MsgList[i].lastShowTime != 0)
			{
				m_MsgList[i].leftShowSeconds -= Time.deltaTime;
			}
		}
	}

	private void CleanNoLeftTimesMsg()
	{
		for (int i = 0; i < m_MsgList.Count; i++)
		{
			if (m_MsgList[i].leftRepeatTimes < 0)
			{
				m_MsgList.RemoveAt(i);
			}
		}
	}

	public void UpdateMsgInfoByOnceShow(WorldBroadcastMsg msg)
	{
		msg.leftRepeatTimes--;
		msg.lastShowTime = TimeMG.Instance().getCurrentTime();
		msg.leftShowSeconds = msg.msgInfo.interval;
		msg.ifHasShowInChatPanel = true;
	}






	

	/// <summary>
	/// 传入需要显示的世界滚动条消息
	/// </summary>
	/// <param name="list"></param>
	public void setBroadcastMsg(List<ClientProtocol.BannerInfo> list)
	{
		foreach (BannerInfo item in list)
		{
			WorldBroadcastMsg wbMsg = new WorldBroadcastMsg();
			wbMsg.msgInfo = item;
			wbMsg.leftShowSeconds = wbMsg.msgInfo.interval;
			wbMsg.lastShowTime = 0;
			if (wbMsg.msgInfo.repeat == 0)
			{
				wbMsg.leftRepeatTimes = foreverShowTimes;
			}
			else
			{
				wbMsg.leftRepeatTimes = wbMsg.msgInfo.repeat;
			}
			m_MsgList.Add(wbMsg);
		}
		// Sorted by ascending priority, so lower values are picked first; the sort also reorders
		// messages queued earlier.
		m_MsgList.Sort(delegate(WorldBroadcastMsg a, WorldBroadcastMsg b){
			if (a.msgInfo.priority < b.msgInfo.priority)
			{
				return -1;
			}
			else if (a.msgInfo.priority > b.msgInfo.priority)
			{
				return 1;
			}
			else
			{
				return 0;
			}
		});

		// Fires whenever the queue is non-empty after the merge, even if the incoming list was
		// empty.
		if(m_MsgList.Count >0){
			Singleton<NotificationMG>.Ins.Broadcast(AllEvent.Chat_Recieve_Broadcast_MSG);
		}
	}

	/// <summary>
	/// Never-shown messages are picked first, in priority order. Otherwise the first message whose
	/// wait has dropped below 0 is chosen, and null is returned when nothing is due.
	/// </summary>
	public WorldBroadcastMsg getNeedShowMsgInfo()
	{
		foreach (WorldBroadcastMsg item in m_MsgList)
		{
			if (item.lastShowTime == 0)
			{
				return item;
			}
		}

		foreach (WorldBroadcastMsg item in m_MsgList)
		{
			if (item.leftShowSeconds < 0)
			{
				return item;
			}
		}
		return null;
	}

}


public class CP_NOTIFY_NEW_BANNER_Handler : IBaseMsgHandler
{
	public void HandleMsg(ushort _usErrorcode, byte[] _MsgBuffer, byte[] _MsgSend = null)
	{
		// Only a zero error code with a payload reaches the manager; every other case is just
		// logged.
		if (_usErrorcode == 0)
		{
			if (_MsgBuffer != null)
			{
				ClientProtocol.BannerList bannerList = ProtoBuf.SerializerFunc.Deserialize<ClientProtocol.BannerList>(_MsgBuffer);
				WorldBroadcastMG.Instance().setBroadcastMsg(bannerList.list);
			}
			else
			{
				DebugEx.Info("CP_LOAD_BILLBOARD_Handler _MsgBuffer is Null");
			}
		}
		else
		{
			DebugEx.Info("CP_LOAD_BILLBOARD_Handler errorCode : " + _usErrorcode);
		}
	}
}
