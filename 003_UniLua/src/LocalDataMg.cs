using System.Collections.Generic;

/// <summary>
/// The values the client keeps on this device for the session.
/// </summary>
public class LocalDataMg
{
    public Dictionary<string, string> m_Values;

    public void initialize()
    {
        m_Values = new Dictionary<string, string>();
    }
}
