/// <summary>
/// One row of the "Vip" table; the fields are filled by VipTable in column order.
/// </summary>
public class VipConfig
{
    public int ID;
    public int FriendPraiseNum;
    public int MaxNumOfFriends;
    /// <summary>The VIP exp that reaches the next level.</summary>
    public int CrystalNeedded;

    public VipConfig()
    {
    }
}
