/// <summary>
/// One row of the "FriendPraise" table; the fields are filled by FriendPraiseTable in column order.
/// </summary>
public class FriendPraiseConfig
{
    public int ID;
    public int NeedNum;
    public string NeedVIp;

    public FriendPraiseConfig()
    {
    }
}
