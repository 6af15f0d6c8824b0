/// <summary>
/// The reply to the platform data load: the purchases made of each charge item, and the items
/// whose first purchase is spent.
/// </summary>
public class CP_LOAD_PFMDATA_Handler : IBaseMsgHandler
{
    public void HandleMsg(ushort _usErrorcode, byte[] _MsgBuffer, byte[] _MsgSend = null)
    {
        if (_usErrorcode != 0)
        {
            DebugEx.Error("Loading the platform data failed, error " + _usErrorcode);
            return;
        }
        Cmd.BusinessDataList list = ProtoBuf.SerializerFunc.Deserialize<Cmd.BusinessDataList>(_MsgBuffer);
        Singleton<DataCenter>.Ins.m_BusinessDataList.Clear();
        foreach (Cmd.BusinessData_Response data in list.businesslist)
            Singleton<DataCenter>.Ins.m_BusinessDataList[data.templateidx] = data;
        Singleton<GlobalMG>.Ins.m_ChargeController.setChargeFirstInfo(list.nofirstchargelist);
    }
}
