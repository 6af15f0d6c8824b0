/// <summary>
/// One item of the player's, as the client keeps it.
/// </summary>
public class ItemData
{
    public int _Idx;
    public int _ConfigId;
    public int _Num;

    public ItemData(Cmd.ItemData_Response item)
    {
        _Idx = item.idx;
        _ConfigId = item.tid;
        _Num = item.num;
    }
}
