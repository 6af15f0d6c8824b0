/// <summary>
/// One item of the player's, as the client keeps it.
/// </summary>
public class ItemData
{
    public int _Idx;
    public int _ConfigId;
    public int _Num;

    /// <summary>The item's kind within its main type (an equipment's slot), from the Item table.</summary>
    public int _type { get { return Singleton<ConfigMG>.Ins.m_ItemTable.GetConfigByKey(_ConfigId).Type; } }

    public int _quality { get { return Singleton<ConfigMG>.Ins.m_ItemTable.GetConfigByKey(_ConfigId).Quality; } }

    public ItemData(Cmd.ItemData_Response item)
    {
        _Idx = item.idx;
        _ConfigId = item.tid;
        _Num = item.num;
    }
}
