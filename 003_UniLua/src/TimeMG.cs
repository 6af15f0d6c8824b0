using UnityEngine;

/// <summary>
/// The game server's clock, in seconds: 0 until the server has told it, then counted on from that
/// with the game's time.
/// </summary>
public class TimeMG
{
    private static TimeMG m_Instance;
    private int m_ServerTime;
    private float m_SyncedAt;

    public static TimeMG Instance()
    {
        if (m_Instance == null)
            m_Instance = new TimeMG();
        return m_Instance;
    }

    public void setServerTime(int serverTime)
    {
        m_ServerTime = serverTime;
        m_SyncedAt = Time.time;
    }

    public int getCurrentTime()
    {
        return m_ServerTime == 0 ? 0 : m_ServerTime + (int)(Time.time - m_SyncedAt);
    }
}
