/// <summary>
/// One server of a page of the server list.
/// </summary>
public class SrvUiItem
{
    public int position;
    public int sid;
    public int state;
    public string Name;
}
