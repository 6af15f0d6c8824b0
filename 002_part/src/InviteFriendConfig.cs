/// <summary>
/// One row of the "InviteFriend" table; the fields are filled by InviteFriendTable in column order.
/// </summary>
public class InviteFriendConfig
{
    public int ID;
    public int ConditionType;
    public int ConditionNum;
    public int PlayerNum;

    public InviteFriendConfig()
    {
    }
}
