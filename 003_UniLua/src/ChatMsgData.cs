using System.Collections.Generic;

/// <summary>
/// The chat records.
/// </summary>
public class ChatMsgData
{
    /// <summary>The system messages, oldest first.</summary>
    public List<string> m_SystemMsgRecords;

    public void initialize()
    {
        m_SystemMsgRecords = new List<string>();
    }
}
