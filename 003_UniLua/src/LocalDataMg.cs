using System.Collections.Generic;

/// <summary>
/// The values the client keeps on this device for the session, and the local tables kept on it.
/// </summary>
public class LocalDataMg
{
    public Dictionary<string, string> m_Values;
    public PlayerDataLocal m_PlayerDataLocal;

    public void initialize()
    {
        m_Values = new Dictionary<string, string>();
        m_PlayerDataLocal = new PlayerDataLocal();
    }
}
