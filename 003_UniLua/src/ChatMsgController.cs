/// <summary>
/// Keeps the chat records.
/// </summary>
public class ChatMsgController
{
    /// <summary>Records a system message (a banner's first showing, say) for the chat panel.</summary>
    public void AddSystemMsgRecord(string msg)
    {
        Singleton<DataCenter>.Ins.m_ChatMsgData.m_SystemMsgRecords.Add(msg);
    }
}
